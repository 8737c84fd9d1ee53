/*
 * Spawns floating UI text and icons for critical hits, damage dealt and taken, gold, gems and
 * health gained. Each one instantiates a prefab at the UI origin and tweens it to a point derived
 * from a world position. Start must run first, because it caches a scale factor and the player's
 * position that every show method reads. Player-side effects jitter randomly around that cached
 * position, while critical-hit and attack-damage effects follow the position passed in.
 */
using UnityEngine;using System.Collections;

public class AHL : Singleton<AHL>
{
    public GameObject goCritical;
    public GameObject goAttackDMG;
    public GameObject goGetDMG;
    public GameObject goGoldPlus;
    public GameObject goGemPlus;
    public GameObject goBloodSuck;

    private UIRoot uiroot;
    private GameObject currentGO;
    /// <summary>
    /// Half the UI root's manual height; world coordinates are multiplied by it to get UI
    /// positions. With manualHeight 720 it is 360, so x 0.5 maps to 180. Until Start runs it is 0,
    /// and every effect tweens to the origin.
    /// </summary>
    private float multiplier;
    private Vector3 posPlayer;


    void Start()
    {
        uiroot = GameObject.Find("UI Root").GetComponent<UIRoot>();
        multiplier = uiroot.manualHeight / 2f;
        // Read once here, so later player movement doesn't move the gold, gem, damage-taken or
        // health effects.
        posPlayer = GameObject.Find("Player").transform.position;
        posPlayer.x += 0.1f;
        posPlayer.y += 0.1f;

    }

    public void showCritical(Vector3 pos)
    {
        // Example: pos (0.5, 1.0) with multiplier 360 gives (216, 432).
        Vector3 convertPos = new Vector3((pos.x + 0.1f) * multiplier, (pos.y + 0.2f) * multiplier, 0);
        currentGO = GameObjectUtil.Instantiate(goCritical, Vector3.zero);
        currentGO.GetComponent<TweenPos>().DoTweenPos(convertPos);
    }

    public void showGoldPlus()
    {
        Vector3 tempPos = posPlayer;
        tempPos.x += Random.Range(-0.2f, 0.1f);
        // Unity's float Random.Range includes both ends, so y lands 0.15 to 0.25 above the cached
        // player point.
        tempPos.y += Random.Range(0.15f, 0.25f);
        Vector3 convertPos = new Vector3(tempPos.x *multiplier,tempPos.y*multiplier,0);
        currentGO = GameObjectUtil.Instantiate(goGoldPlus, Vector3.zero);
        currentGO.GetComponent<TweenPos>().DoTweenPos(convertPos);
        
    }

    public void showGemPlus()
    {
        Vector3 tempPos = posPlayer;
        tempPos.x += Random.Range(-0.2f, 0.1f);
        tempPos.y += Random.Range(0f, 0.2f);
        Vector3 convertPos = new Vector3(tempPos.x * multiplier, tempPos.y * multiplier, 0);
        currentGO = GameObjectUtil.Instantiate(goGemPlus, Vector3.zero);
        currentGO.GetComponent<TweenPos>().DoTweenPos(convertPos);

    }
    
    public void showAttackDMG(int damage,Vector3 pos)
    {
        Vector3 convertPos = new Vector3((pos.x + 0.1f) * multiplier, (pos.y + 0.1f) * multiplier, 0);
        currentGO = GameObjectUtil.Instantiate(goAttackDMG, Vector3.zero);
        currentGO.GetComponent<TweenPos>().DoTweenPos(convertPos);
        currentGO.GetComponent<UILabel>().text = damage.ToString();
    }

    public void showGetDMG(int damage)
    {
        Vector3 tempPos = posPlayer;
        tempPos.x += Random.Range(-0.1f, 0.1f);
        tempPos.y += Random.Range(-0.1f, 0f);
        Vector3 convertPos = new Vector3(tempPos.x * multiplier, tempPos.y * multiplier, 0);
        currentGO = GameObjectUtil.Instantiate(goGetDMG, Vector3.zero);
        currentGO.GetComponent<TweenPos>().DoTweenPos(convertPos);
 
        // Zero damage shows as a miss rather than "- 0".
        if (damage == 0)
            currentGO.GetComponent<UILabel>().text = "Miss";
        else
            currentGO.GetComponent<UILabel>().text = "- "+damage.ToString();
    }

    public void showBloodSuck(int suckedHp)
    {
        Vector3 tempPos = posPlayer;
        tempPos.x += Random.Range(-0.1f, 0.1f);
        tempPos.y += Random.Range(0f, 0.1f);
        Vector3 convertPos = new Vector3(tempPos.x * multiplier, tempPos.y * multiplier, 0);
        currentGO = GameObjectUtil.Instantiate(goBloodSuck, Vector3.zero);
        currentGO.GetComponent<TweenPos>().DoTweenPos(convertPos);
        currentGO.GetComponent<UILabel>().text = "+"+suckedHp.ToString();
    }

}
