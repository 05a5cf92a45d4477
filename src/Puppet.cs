/*
 * An actor built from the battle puppet prefab that shows its name, hp, damage and hp bar through
 * child UI objects. Awake binds the children by name, and Update keeps the bar and the hp label in
 * step with curAttr. CreatePuppet places one on a grid cell. Start adds it to GameData.puppetList.
 * On death it is hidden, dropped from that list and onDied is called. StartMonAI hands a living
 * puppet to the auto actors.
 */
using UnityEngine;

public class Puppet : Actor
{
    public delegate void DeathCallBackFunc();
    public DeathCallBackFunc onDied; //模型死亡的回调

    protected UILabel hpComponent;
    protected UILabel lvlComponent;
    protected UILabel nameComponent;
    protected UIProgressBar hpBar;

    public bool isPlayingFx = true;
    // Like a monster's, the hp stops at 999; false lifts the limit (the magic-call puppet).
    public bool setFullLimit = true;

    #region override Actor
    protected override void Awake()
    {
        base.Awake();
        // Children are matched by exact name. A child named dmg gets its text only when damage is
        // above zero, and hp_bar only binds the progress bar. text stays null unless a label name
        // matched, so other children are left alone.
        foreach (Transform child in transform)
        {
            GameObject obj = child.gameObject;
            string text = null;
            UILabel comp = obj.GetComponent<UILabel>();
            if (obj.name == "name")
            {
                nameComponent = comp;
                text = actorName;
            }
            if (obj.name == "hp")
            {
                hpComponent = comp;
                text = curAttr.hp.ToString();
            }
            if (obj.name == "dmg" && curAttr.damage > 0)
            {
                text = curAttr.damage.ToString();
            }
            if (obj.name == "hp_bar")
            {
                hpBar = obj.GetComponent<UIProgressBar>();
            }
            if (comp && text != null)
            {
                comp.text = text;
            }
        }
    }

    public override void RefreshEquipBonus(bool isNewPlayer, bool isAdvancedLevel, bool useBackup = false)
    {
        base.RefreshEquipBonus(isNewPlayer, isAdvancedLevel, useBackup);
        if (setFullLimit)
        {
            // The cap is applied after the base refresh so it holds over the refreshed value: 1500
            // hp becomes 999.
            curAttr.hp = Mathf.Min(curAttr.hp, 999);
        }
    }

    protected override void Start()
    {
        base.Start();
        // Registered here and removed once dead.
        GameData.puppetList.Add(this);
    }

    public override void BeAttack()
    {
        base.BeAttack();

        // Death is checked right after the base handling of the hit. Update also removes dead
        // puppets from puppetList, and removing again does no harm.
        if (state == ActorState.eDied)
        {
            gameObject.SetActive(false);
            GameData.puppetList.Remove(this);
            if (onDied != null)
            {
                onDied();
            }
        }
    }

    protected override void Update()
    {
        base.Update();
        if (state != ActorState.eDied)
        {
            if (hpBar)
            {
                // 1.0f forces float division, so 30 of 120 hp gives 0.25. A fullAttr.hp
                // of 0 yields infinity or NaN.
                hpBar.value = 1.0f * curAttr.hp / fullAttr.hp;
            }
            if (hpComponent)
            {
                // The label must hold an integer, as Awake writes it from curAttr.hp. int.Parse
                // throws on any other text. The label is rewritten only when the value changed.
                int value = int.Parse(hpComponent.text);
                if (value != curAttr.hp)
                {
                    hpComponent.text = curAttr.hp.ToString();
                }
            }
        }
        else//若死亡，移除
        {
            GameData.puppetList.Remove(this);
        }
    }

    public override void AtkExecuteEvent(BeAttackStatusType type, Actor attacker, Actor target, int num, float critRate, bool isDmg, MagicType magicType)
    {
        base.AtkExecuteEvent(type, attacker, target, num, critRate, isDmg, magicType);

        // Returning here keeps the base event handling and skips only the sounds and effects
        // below.
        if (!isPlayingFx) return;

        switch (type)
        {
            case BeAttackStatusType.ePhysicalHit:
                SkillFxManager.PlayHeroPhyHitEffect((transform.localPosition));
                break;
            case BeAttackStatusType.eMagicalHit:
                SkillFxManager.PlayHeroPhyHitEffect((transform.localPosition));
                break;
            case BeAttackStatusType.eDodge:
                Singleton2Mono<AudioManager>.GetInstance().PlayAttackHeroMiss();
                SkillFxManager.ActiveDodgeCtrl(false, (transform.localPosition));
                break;
            case BeAttackStatusType.eBlock:
                Singleton2Mono<AudioManager>.GetInstance().PlayAttackBlock();
                SkillFxManager.ActiveBlockCtrl(false, (transform.localPosition));
                break;
            default:
                break;
        }
    }
    #endregion

    #region Fun
    /// <summary>
    /// isAppeared is set even for a dead puppet, and a dead puppet is neither shown appearing nor
    /// added to the auto actors.
    /// </summary>
    public override void StartMonAI()
    {
        if (state != ActorState.eDied)
        {
            if (isPlayingFx)
            {
                StartCoroutine(Appear(false));
            }
            GameData.AddAutoActor(this);
        }

        isAppeared = true;
    }
    #endregion

    #region static fun
    public static Puppet CreateModel(Vector3 pos)
    {
        #region 布局 背景层 
        // The prefab is instantiated under battleLayer2 at pos, at unit scale, and active. The
        // cast assumes the resulting actor is a Puppet.
        GameObject rootRes = Resources.Load(GameData.GetBattlePath("puppet"), typeof(GameObject)) as GameObject;
        GameObject objRoot = GameObject.Instantiate(rootRes);
        if (!objRoot) return null;

        objRoot.transform.parent = GameData.GetCurrentTarget("battleLayer2").transform;
        objRoot.transform.localPosition = pos;
        objRoot.transform.localScale = Vector3.one;
        objRoot.SetActive(true);

        return (Puppet)Actor.GetActor(objRoot);
        #endregion
    }

    // A puppet standing on the grid.
    public static Puppet CreatePuppet(MaskGrid grid)
    {
        Puppet puppet = CreateModel(grid.transform.localPosition);
        // Copies the cell's matrix position so the puppet's grid coordinates match the cell it is
        // drawn on.
        puppet.MatrixPos = grid.MatrixPos;
        return puppet;
    }
    #endregion
}
