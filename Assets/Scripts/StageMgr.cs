/*
 * Stage controller for the scene. On Init it adds a game-mode component chosen from GameOption,
 * then forwards stage events such as start, deaths, respawn, clear and end to it. It also holds
 * spawn points and random position ranges, and turns its own BoxCollider2D into a rectangle for
 * random projectile positions. Init must run before any forwarding call, since mode stays null
 * until then.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StageMgr : SingletonMonoBehaviour<StageMgr>
{
    public Transform playerPoint;
    public Transform npcPoint;
    public Transform bossPoint;
    public Transform boxPoint;

    /// <summary>
    /// The x and y of each vector are the two bounds of a random range, not a point.
    /// </summary>
    public Vector2 xPosition;
    public Vector2 yPosition;

    BaseGameMode mode;

    public Text stageName;


    BoxCollider2D projAreaBox;
    StageProjArea projArea;


    public Image timer;
    public GameObject timerObj;

    BaseGameMode old;


    void Awake()
    {
        projAreaBox = GetComponent<BoxCollider2D>();
        if (projAreaBox != null)
        {
            // The bounds come from the collider's offset and size only, not from the transform:
            // offset (1, 0) and size (4, 2) give x from -1 to 3 and y from -1 to 1.
            projArea.minX = projAreaBox.offset.x - (projAreaBox.size.x * 0.5f);
            projArea.maxX = projAreaBox.offset.x + (projAreaBox.size.x * 0.5f);
            projArea.minY = projAreaBox.offset.y - (projAreaBox.size.y * 0.5f);
            projArea.maxY = projAreaBox.offset.y + (projAreaBox.size.y * 0.5f);
            // The collider is disabled, so it only defines the area and takes part in no
            // collisions.
            projAreaBox.enabled = false;
        }
    }

    public void ActiveTimer(bool active)
    {
        if (null != timerObj) timerObj.SetActive(active);
    }

    public void SetTime(float rate)
    {
        // Unity clamps fillAmount to the range 0 to 1.
        timer.fillAmount = rate;
    }

    public Vector3 GetRandProjAreaPosition()
    {
        Vector3 position = new Vector3();
        position.x = Util.Rand(projArea.minX, projArea.maxX);
        position.y = Util.Rand(projArea.minY, projArea.maxY);

        return position;
    }

    void Factory()
    {
        Type type = typeof(NormalGameMode);

        // Any mode other than BOSS, DEFENSE or BATTLE keeps NormalGameMode.
        switch (GameOption.Instance.mode)
        {
            case GameModeType.BOSS: type = typeof(BossGameMode); break;
            case GameModeType.DEFENSE: type = typeof(DefenseGameMode); break;
            case GameModeType.BATTLE: type = typeof(BattleGameMode); break;
        }

        // Destroy removes the previous mode only at the end of the frame, so it and the new one
        // coexist until then.
        if (old != null) Destroy(old);

        mode = this.gameObject.AddComponent(type) as BaseGameMode;

        old = mode;
    }

    public void Init()
    {
        Factory();
        mode.Init();
    }

    public void GameStart()
    {
        mode.GameStart();
    }

    public Vector3 GetRandPosition()
    {
        return new Vector3(Util.Rand(xPosition.x, xPosition.y), Util.Rand(yPosition.x, yPosition.y), 0.0f);
    }


    public void Respawn(BaseCharacter player)
    {
        mode.Respawn(player);
    }

    public void PlayerDie(BaseCharacter player)
    {
        mode.PlayerDie(player);
    }

    public void NextBuff()
    {
        mode.NextBuff();
    }

    public void SetStageName(string s)
    {
        stageName.text = LanguageMgr.Instance.GetLanguage(s);
        stageName.GetComponent<Animation>().Play();
    }

    public void NextStage()
    {
        mode.NextStage();
    }

    public void NpcDie(BaseCharacter npc)
    {
        mode.NpcDie(npc);
    }

    public void Failed()
    {
        mode.Failed();
    }

    IdPool idPool = new IdPool();

    public Vector3 GetNpcPoint()
    {
        Vector3 pos = new Vector3();
        pos.x = Util.Rand(xPosition.x, xPosition.y);
        pos.y = Util.Rand(yPosition.x, yPosition.y);

        return pos;
    }

    public void Clear()
    {
        mode.Clear();
    }

    public bool IsEndSpawn()
    {
        return mode.IsEndSpawn();
    }

    public void GameEnd()
    {
        mode.GameEnd();
    }

    public void BossDie(BaseCharacter boss)
    {
        mode.BossDie(boss);
    }


}
