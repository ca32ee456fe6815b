/*
 * Holds game-wide statistics in static fields and wraps PlayerPrefs for points, best counts and
 * monthly kill totals. The first instance to start is kept across scene loads and sets `created`;
 * any later copy destroys itself in `Start`, so the static setup runs once per app session.
 */
using UnityEngine;

[System.Serializable]
public class class_handler : MonoBehaviour
{
    public static bool created;
    public static float zombieKilled;
    public static float zombiePreviousKilled;
    public static float health;
    public static float headShot;
    public static float bulletUsed;
    public static float bulletHit;
    public static float zombieSpeed;
    public static float dogSpeed;
    public static float wave;
    public static int waveCount;
    public static float count;
    public virtual void  Start (){
Application.targetFrameRate = 60;
        if(created == true){
        Destroy(gameObject);
        // Returning here keeps a duplicate from re-running the frame-rate setting and the player
        // authentication below.
        return;
        }
        created = true;
        DontDestroyOnLoad(transform.gameObject);
        GameKitJNABinding.authenticateLocalPlayer();
    }
    /// <summary>
    /// Adds to the running "point" total; a negative `point` subtracts.
    /// </summary>
    public static void  SetPoint(float point){
PlayerPrefs.SetFloat("point", PlayerPrefs.GetFloat("point") + point);
    }
    public static float  GetPoint(){
	    return PlayerPrefs.GetFloat("point");
    }
    public static void  SetGameCenter(float score){
GameKitJNABinding.reportScore((int)score, "YOUR_LEADERBOARD_ID"); 
    }
    /// <summary>
    /// Keeps the highest value seen under `level`: a lower or equal `count` leaves the stored value
    /// unchanged.
    /// </summary>
    public static void  saveCount(string level, float count){
        if(PlayerPrefs.GetFloat(level) < count){
        PlayerPrefs.SetFloat(level, count);
        }
    }
    public static void  saveKilled(){
// The key combines the current month number and year, so each calendar month keeps its own tally;
// the read and the write build the key separately.
float killed = PlayerPrefs.GetFloat("killed_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Year.ToString());
        killed += 1;
        PlayerPrefs.SetFloat("killed_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Year.ToString(), killed);
    }
    public static void  saveDatabase(){
    }
    public static void  History(string level){
zombiePreviousKilled = PlayerPrefs.GetFloat(level);
    }
    /// <summary>
    /// Clears per-run counters and the "zombieCount" key, but leaves `zombiePreviousKilled`,
    /// `count`, both speeds and the point total alone.
    /// </summary>
    public static void  Reset(){
wave = 0;
zombieKilled = 0;
health = 0;
headShot = 0;
bulletUsed = 0;
bulletHit = 0;
waveCount = 0;
PlayerPrefs.DeleteKey("zombieCount");
    }      
    public virtual void  Update (){
    }        
    public virtual void  Main (){
    }
}
