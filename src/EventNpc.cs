/*
 * A board NPC that hands its story event to EventDispatcher on a left click and shows a localized
 * tooltip with its sprite on a right click.
 */
using UnityEngine;

/// <summary>
/// A story-event NPC on the board; a click queues its conversation once.
/// </summary>
public class EventNpc : GridBase
{
    public EventAttribute eventAttr;
    public UISprite sprite;

    protected override void Start()
    {
        UpdateGrids(false, false, false);
    }

    public override void OnLeftClick()
    {
        if (eventAttr == null)
        {
            return;
        }
        EventDispatcher.CurNpcPos = transform.localPosition;
        EventDispatcher.AddEvent(eventAttr, 1);
        // Clearing the reference makes later clicks return early, so the event is queued only
        // once.
        eventAttr = null;
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_event_npc"), Localization.Get("bt_event_npc_detail"), sprite.atlas, sprite.spriteName, null, null, false);
    }
}
