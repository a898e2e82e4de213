/*
 * Drives a slider meter that callers fill through Increase while Update drains it by 0.03 each
 * frame. Once the meter has reached 22, the next Increase triggers a release: the player blocks,
 * the villain is knocked back for a while, and then the meter resets and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class IncreaseBar : MonoBehaviour
{
    public Slider sliderBar;
    public GameObject player;
    public GameObject villain;
    public GameObject gameUI;
   
    bool stop;
    // Use this for initialization
    void Start()
    {
        
    }

    public void Increase(float val)
    {
      
        // The check runs before the value is added, so the release fires on the call after the
        // meter reaches 22. It fires only once, since stop stays set.
        if (sliderBar.value >= 22 && !stop)
        {
            Released();
        }
        sliderBar.value += val;
    }
    
    // Update is called once per frame
   void Update()
    {
        if(sliderBar.value >0 && !stop )
            sliderBar.value -= 0.03f;

        if (sliderBar.value == 0)
        {
            Time.timeScale = 1;
        }
        
    }

    void Released()
    {
        stop = true;
        print("han");
        Time.timeScale = 1;
        player.GetComponent<Animator>().SetBool("Attack1", false);
        player.GetComponent<Animator>().SetBool("Block", true);
       
        StartCoroutine(WaitForTauntAction(1.5f));
    }


    /// <summary>
    /// Both waits use scaled time, and timeScale was set to 1 just before. The villain is stunned
    /// after 0.5 s and freed after a further time seconds.
    /// </summary>
    IEnumerator WaitForTauntAction(float time)
    {
        yield return new WaitForSeconds(.5f);
        villain.GetComponent<EnemyAI>().canHit = false;
        villain.GetComponent<Animator>().SetBool("GetHitBack", true);
        yield return new WaitForSeconds(time);
        player.GetComponent<Animator>().SetBool("Block", false);
        villain.GetComponent<EnemyAI>().canHit = true;
        villain.GetComponent<Animator>().SetBool("GetHitBack", false);
        sliderBar.value = 12.5f;
        sliderBar.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

}
