/*
 * Holds the stats of an actor, an item or a change as public int and float fields, the main ones
 * here and the rates in the nested ExtAttribute. Add sums another set into this one field by field
 * through reflection, each value times a sign.
 */
using System.Reflection;

/// <summary>
/// The numbers of an actor, an equipment or a change to them: the main stats and the rates in extAttr.
/// </summary>
public class BaseAttribute
{
    public int hp;
    public int magic;
    public int strength;
    public int dex;
    public int intelligence;
    public int stamina;
    public int damage;
    public int maxATK;
    public int maxDEF;
    public ExtAttribute extAttr = new ExtAttribute();

    public class ExtAttribute
    {
        public int armor;
        public int mf;
        public int dmgExtra;
        public float hpRate;
        public float mpRate;
        public float strengthRate;
        public float dexRate;
        public float intelligenceRate;
        public float staminaRate;
        public float hitRate;
        public float helpHandHitRate;
        public float dodgeRate;
        public float blkRate;
        public float resistRate;
        public float criticalAtkRate;
        public float stunRate;
        public float atkRate;
        public float armorRate;
        public float mgRate;
        public float expRate;
        public float coinRate;
    }

    /// <summary>
    /// Adds sign times every number of other (1 adds, -1 takes away).
    /// </summary>
    public void Add(BaseAttribute other, int sign)
    {
        // The extAttr field is neither int nor float, so the first call passes over it; the second
        // call adds its own fields.
        AddFields(typeof(BaseAttribute), this, other, sign);
        AddFields(typeof(ExtAttribute), extAttr, other.extAttr, sign);
    }

    static void AddFields(System.Type type, object to, object from, int sign)
    {
        foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (f.FieldType == typeof(int))
            {
                // Example: to 5, from 3, sign -1 leaves 2; fields of any other type are left
                // unchanged.
                f.SetValue(to, (int)f.GetValue(to) + sign * (int)f.GetValue(from));
            }
            else if (f.FieldType == typeof(float))
            {
                f.SetValue(to, (float)f.GetValue(to) + sign * (float)f.GetValue(from));
            }
        }
    }
}
