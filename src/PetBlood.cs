// Whose hand an HP loss comes from (HurtMe).
public enum PetBlood
{
    ePlayer,
    eMonster
}
