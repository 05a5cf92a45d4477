using System;
using System.Linq;
using UnityEngine;
using Xunit;

[FreshStatics]
public class CombatProbe
{
    [Fact]
    public void Adventurer()
    {
        TestGame.Start();
        TestGame.Run("click enterBtn", "frames 60", "click heroBtn", "frames 60", "click heroesBtn", "click hero1",
            "click startButton", "frames 60", "click exitBtn", "frames 60", "click exitBtn", "frames 60");
        Hero h = Hero.getInstance();
        Console.WriteLine("HERO " + h.actorName + " mode=" + h.attackMode + " range=" + h.rangeMode + " dmg=" + h.curAttr.damage + " hp=" + h.curAttr.hp);
        MonsterFactory.CreateMonster(GameData.monsterCloneMap[2]);
        Monster m = (Monster)GameData.monsterList[GameData.monsterList.Count - 1];
        GridWork.GetMaskGrid(m.matrixPos).OnlyOpenGrid();
        TestGame.Run("frames 3");
        for (int i = 0; i < 10 && m.state != ActorState.eDied; i++)
        {
            TestGame.Run("click " + m.name, "frames 30");
            Console.WriteLine("MON hp=" + m.curAttr.hp + " armor=" + m.gearDamage + " last=" + m.beAttackState + " HERO hp=" + h.curAttr.hp + " armor=" + h.gearDamage + " last=" + h.beAttackState);
        }
    }
}
