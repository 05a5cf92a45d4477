/*
 * Turns the player's current magic into a puppet. Init creates a Puppet at zero scale with HP
 * equal to the magic value, decreases the magic by that amount and plays a five-step summon
 * effect, then calls DoWork. DoWork returns false once the puppet is missing or dead, hiding it
 * and removing it from puppetList. EndWork does the same cleanup and destroys the magic sign.
 */
using System.Collections;
using UnityEngine;

public class HeroMagicCallExSkill : SkillBase
{
    protected Actor puppet;

    private GameObject fxObj;

    public HeroMagicCallExSkill()
    {
        needRepeat = true;
        isAutoSkill = true;
        isSingleTarget = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        InitPuppet();
        DoWork();
        return true;
    }

    public void InitPuppet()
    {
        int magicVal = MagicBltUI.MagicVal();
        puppet = Puppet.CreateModel(MaskGrid.GetGridPosition(100, 100, 100));
        puppet.transform.localScale = Vector3.zero;
        // The puppet's HP equals the magic read just above: 80 magic gives an 80 HP puppet.
        puppet.baseAttr.hp = magicVal;
        (puppet as Puppet).setFullLimit = false;

        puppet.RefreshInTheNextFrame();

        //魔力减掉
        MagicBltUI.DecreaseVal(magicVal);
        // Five steps 0.4 s apart, so the summon effect lasts about 2 s.
        owner.StartCoroutine(ShowCallFx());
    }

    IEnumerator ShowCallFx()
    {
        SkillFxManager.ShowMagicCallFx();
        for (int i = 0; i < 5; i++)
        {
            SkillFxManager.ShowMagicCallStepFx();
            yield return new WaitForSeconds(0.4f);
            // The magic sign is taken after the second step unless the skill has ended; EndWork destroys it.
            if (i == 1 && isWorking)
                fxObj = SkillFxManager.getMagicSign();
        }
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
            return false;

        if (!isWorking)
        {
            isWorking = true;
        }

        // Unity's null test also catches a destroyed puppet; a dead one is hidden and dropped from
        // puppetList, and the false return reports the loss.
        if (puppet == null || puppet.state == ActorState.eDied)
        {
            if (puppet)
            {
                puppet.gameObject.SetActive(false);
                GameData.puppetList.Remove(puppet);
            }

            return false;
        }

        return true;
    }

    public override void EndWork()
    {
        base.EndWork();

        // Cleanup only happens while a puppet object still exists, which is also the only case
        // where the sign is destroyed.
        if (puppet)
        {
            puppet.gameObject.SetActive(false);
            GameData.puppetList.Remove(puppet);

            GameObject.Destroy(fxObj);
        }

    }
}
