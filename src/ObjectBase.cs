using UnityEngine;

/// <summary>
/// Base of the game's clickable scripts. NGUI sends OnClick to the object under the pointer;
/// subclasses override the hooks they need.
/// </summary>
public class ObjectBase : MonoBehaviour
{
    /// <summary>
    /// Finds a script on the object by its class name; null when it has none.
    /// </summary>
    public static Component GetScriptComponent(GameObject obj, string name)
    {
        if (obj == null)
        {
            return null;
        }
        return obj.GetComponent(name);
    }

    /// <summary>
    /// Opens the treasure dialog; its buttons call back box.onTreasureBoxBtnClick.
    /// </summary>
    public static void ShowTreasureBoxAlertView(TreasureBoxMainGame box)
    {
        CommonTooltip.Instance.ShowTreasureBox(true, box);
    }

    protected virtual void Awake()
    {
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
    }

    protected virtual void OnClick()
    {
    }
}
