/*
 * Animates a flipping coin by cycling the atlas sprites that match mPrefix, with the speed for
 * each elapsed second taken from frameRates. Start settles the result with a 50% roll stored in
 * isDead. When the schedule runs out, the coin finishes its current cycle and freezes on the frame
 * that matches the result. After stopMethodDelay it destroys itself, spawns the continue or end
 * effect and sends the result to stopGameObj.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class CoinRotateFx : MonoBehaviour
{
	/// <summary>
	/// Frames per second for each whole elapsed second, so entry N applies while N &lt;= time &lt;
	/// N+1.
	/// </summary>
	public int[] frameRates;
	float time;
	public int mFPS = 30;

	public string mPrefix = string.Empty;

	public bool mLoop = true;

	private UISprite mSprite;

	private float mDelta;

	private int mIndex;

	private bool mActive = true;

	private List<string> mSpriteNames = new List<string>();

	public GameObject stopGameObj;

	public float stopMethodDelay = 3f;

	public string stopMethodName = "OnCoinRotateEnd";

	private int stopAtIndex = -1;

	private bool stopped = false;

	/// <summary>
	/// Overwritten in Start by the roll. True stops the coin on index 7 and false stops it on index
	/// 0.
	/// </summary>
	public bool isDead = true;

	public int frames
	{
		get
		{
			return this.mSpriteNames.Count;
		}
	}

	public int framesPerSecond
	{
		get
		{
			return this.mFPS;
		}
		set
		{
			this.mFPS = value;
		}
	}

	public string namePrefix
	{
		get
		{
			return this.mPrefix;
		}
		set
		{
			if (this.mPrefix != value)
			{
				this.mPrefix = value;
				this.RebuildSpriteList();
			}
		}
	}

	public bool loop
	{
		get
		{
			return this.mLoop;
		}
		set
		{
			this.mLoop = value;
		}
	}

	public bool isPlaying
	{
		get
		{
			return this.mActive;
		}
	}

	
	private void Start()
	{
		this.isDead = (UnityEngine.Random.Range(0f, 1f) <= 0.5f);
		this.RebuildSpriteList();
	}

	private void Update()
	{
		time += Time.deltaTime;
		// Truncating the elapsed time picks the entry, so time 2.4 uses frameRates[2]. Once time
		// passes the last entry, the coin is flagged to stop and the last rate it applied stays in
		// effect.
		int idx = (int)time;
		if(idx >= frameRates.Length) {
			Stop();
		} else {
			framesPerSecond = frameRates[idx];
		}
		// The sprite advances only while mIndex is below stopAtIndex, so it freezes once the stop
		// frame is reached.
		if (this.mActive && this.mSpriteNames.Count > 1 && Application.isPlaying && this.mFPS > 0f && (this.stopAtIndex < 0 || (this.stopAtIndex >= 0 && this.mIndex < this.stopAtIndex)))
		{
			this.mDelta += RealTime.deltaTime;
			// At mFPS 30 a frame lasts about 0.033 s, and the leftover delta carries into the next
			// frame so the speed stays even.
			float frameTime = 1f / this.mFPS;
			if (frameTime < this.mDelta)
			{
				float remainingDelta;
				if (frameTime > 0f)
				{
					remainingDelta = this.mDelta - frameTime;
				}
				else
				{
					remainingDelta = 0f;
				}
				this.mDelta = remainingDelta;
				// The stop frame is chosen only when the index wraps, so a stop request waits
				// until the current cycle has finished.
				if (++this.mIndex >= this.mSpriteNames.Count)
				{
					this.mIndex = 0;
					this.mActive = this.loop;
					if (this.stopped)
					{
						if(this.isDead) {
							this.stopAtIndex = 7;
						} else {
							this.stopAtIndex = 0;
						}
						
					}
				}
				if (this.mActive)
				{
					// Reaching stopAtIndex starts the end coroutine. Because the guard above then
					// blocks any further advance, this branch runs once.
					if (this.stopped && this.mIndex == this.stopAtIndex)
					{
						SkillFxManager.DestroyCoinNumFx();
						
						base.StartCoroutine(this.StopEndMethod());
					}
					this.mSprite.spriteName = this.mSpriteNames[this.mIndex];
					this.mSprite.MakePixelPerfect();
				}
			}
		}
	}
	
	private void RebuildSpriteList()
	{
		if (this.mSprite == null)
		{
			this.mSprite = base.GetComponent<UISprite>();
		}
		this.mSpriteNames.Clear();
		if (this.mSprite != null && this.mSprite.atlas != null)
		{
			List<UISpriteData> spriteList = this.mSprite.atlas.spriteList;
			int i = 0;
			int count = spriteList.Count;
			while (i < count)
			{
				UISpriteData spriteData = spriteList[i];
				// An empty prefix takes every sprite in the atlas, and sorting by name sets the
				// frame order.
				if (string.IsNullOrEmpty(this.mPrefix) || spriteData.name.StartsWith(this.mPrefix))
				{
					this.mSpriteNames.Add(spriteData.name);
				}
				i++;
			}
			this.mSpriteNames.Sort();
		}
	}

	public void Reset()
	{
		this.mActive = true;
		this.mIndex = 0;
		if (this.mSprite != null && this.mSpriteNames.Count > 0)
		{
			this.mSprite.spriteName = this.mSpriteNames[this.mIndex];
			this.mSprite.MakePixelPerfect();
		}
	}

	private void Stop()
	{
		this.stopped = true;
	}

	private IEnumerator StopEndMethod()
	{
		yield return new WaitForSeconds(this.stopMethodDelay);
		NGUITools.Destroy(base.gameObject);
		Hero hero = Hero.getInstance();
		if(!this.isDead) {
			SkillFxManager.CreateCoinContinueFx();
			Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH60);
		} else {
			SkillFxManager.CreateCoinEndFx();
		}
		if (this.stopGameObj != null)
		{
			this.stopGameObj.SendMessage(this.stopMethodName, this.isDead, SendMessageOptions.DontRequireReceiver);
		}
		yield break;
	}
}
