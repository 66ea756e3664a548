/*
 * Holds the player's nuke stock and runs a nuke. A press with stock left spends one and starts a
 * coroutine: it makes the player invincible and plays the explosion, then waits and breaks the
 * whole grapple chain, then starts the spawner's kill-all routine. It clears nukeActive once the
 * duration has passed and the spawner reports it is done. Collected pieces turn into a full nuke
 * each time enough are gathered, and the stock is capped at the config maximum.
 */
using System.Collections;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;

public class PlayerNuke : MonoBehaviour
{
    private Player player;

    private int nukes;
    public int nukePieces;
    public bool nukeActive;

    [SerializeField] private float nukeDuration = 5f;

    [SerializeField] private AudioClip sound1;
    [SerializeField] private AudioClip sound2;

    void Awake()
    {
        player = GetComponent<Player>();
    }

    void Start()
    {
        int count = player.config.startNukes + player.auxConfig.additionalNukes;
        AddNukes(count);
    }

    void Update()
    {
        if (GamePause.IsPaused()) { return; }

        // A new nuke is ignored until the running one finishes.
        if (nukeActive) { return; }

        if (App.reinput.GetButtonDown("Nuke"))
        {
            PressedNuke();
        }
    }

    void PressedNuke()
    {
        Debug.Log("Pressed NUKE");

        if(nukes <= 0)
        {
            CameraController.soundPlayer.PlayClipOneShot(CommonSounds.instance.menuInvalid, 1f, 0f);
            HUD.instance.nukeStockDisplay.PlayAnimation(ItemCounterDisplay.DisplayAnimation.Invalid);
            return;
        }

        nukes--;

        UpdateHUD();

        nukeActive = true;
        StopAllCoroutines();
        StartCoroutine(NukeCoroutine());
    }

    IEnumerator NukeCoroutine()
    {
        player.InvincibleRequestStart();
        FlashSkyColour.Flash();

        MushroomCloud.instance.Explode();
        CameraAudioPlayers.instance.nukeSound.PlayClipOneShot(sound1, 1f, 0f);
        HUD.instance.nukeStockDisplay.PlayAnimation(ItemCounterDisplay.DisplayAnimation.Using);

        // Waits the spawner's instantiate delay plus its longest spawn delay plus 0.1 s before the
        // blast.
        yield return new WaitForSeconds(EnemySpawner.instance.delayBeforeInstantiateEnemy + EnemySpawner.instance.delayBeforeEnemySpawnMax + 0.1f);

        ProCamera2DShake.Instance.Shake(5);
        CameraAudioPlayers.instance.nukeSound.PlayClipOneShot(sound2, 1f, 0f);

        player.cGrapple.BreakLine(0);
        // Started on the spawner, so StopAllCoroutines here does not stop it.
        EnemySpawner.instance.StartCoroutine(EnemySpawner.instance.KillAllEnemiesCoroutine());

        yield return new WaitForSeconds(nukeDuration);

        // Invincibility lasts at least nukeDuration and until the kill-all routine reports it has
        // finished.
        while (EnemySpawner.killingAllEnemies)
        {
            yield return null;
        }

        player.InvincibleRequestEnd();
        nukeActive = false;
        HUD.instance.nukeStockDisplay.PlayAnimation(ItemCounterDisplay.DisplayAnimation.Idle);
    }

    public void AddNukes(int count)
    {
        nukes += count;

        // Stock is capped at maxNukes; for example, adding 2 to 2 held with a max of 3 gives 3.
        if (nukes > player.config.maxNukes)
        {
            nukes = player.config.maxNukes;
        }

        UpdateHUD();
    }

    public void AddNukePiece()
    {
        // At full stock, pieces are not collected and no animation plays.
        if (nukes == player.config.maxNukes) { return; }
        
        nukePieces++;

        // For example, with 3 pickups per nuke, the third piece resets the count to 0 and adds one
        // nuke.
        if(nukePieces >= player.config.nukePickupsPerNuke)
        {
            nukePieces = 0;
            AddNukes(1);
        }

        UpdateHUD();
        HUD.instance.nukeStockDisplay.PlayAnimation(ItemCounterDisplay.DisplayAnimation.Acquire);
    }

    public void UpdateHUD()
    {
        HUD.instance.nukeStockDisplay.ShowCount(nukes, PlayerHasMaxNukes());
    }

    public int GetNukeCount()
    {
        return nukes;
    }

    public bool PlayerHasMaxNukes()
    {
        if(nukes >= player.config.maxNukes) { return true; }
        return false;
    }
}
