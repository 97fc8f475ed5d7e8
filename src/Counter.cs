/*
 * Countdown shown in a Text. Enabling the object resets currentTime to duration and ticks it down
 * by one every speed seconds. At zero the object disables itself, and OnDisable cancels the ticks,
 * ends the fast-move transform, lets the center skill cooldown run again and hides the kaioken
 * aura.
 */
using UnityEngine;
using UnityEngine.UI;

public class Counter : MonoBehaviour {

    public Text time;
    public int duration;
    public int currentTime;

    public float speed = 1;

    public FastMovePlayerControler fastMovePlayerControler;
    public KaioKen kaioken;
    void OnEnable()
    {
        time.gameObject.SetActive(true);
        currentTime = duration;
        time.text = currentTime + "";
        // The first tick comes after speed seconds. For example, duration 5 and speed 1 turn the
        // object off five seconds after it is enabled.
        InvokeRepeating("CountTime", speed, speed);
    }
    void OnDisable()
    {
        CancelInvoke();
        if (time != null)
            time.gameObject.SetActive(false);
        
        fastMovePlayerControler.FinishTransform();
        SkillCenterButton.instance.Refresh();
        
        kaioken.saura.SetActive(false);

    }

    public void CountTime()
    {
        currentTime -= 1;
        time.text = currentTime + "";
        if (currentTime == 0)
        {
            time.gameObject.SetActive(false);
            gameObject.SetActive(false);
            
        }

    }
}
