using UnityEngine;
using System.Collections;
using ChartboostSDK;
using UnityEngine.UI;
using System;

/// <summary>
/// This class runs the free-coin button. Each claim gives 50 coins and restarts a countdown of
/// rewardIntervals[rewardCount] minutes, stored in PlayerPrefs as separate date fields.
/// </summary>
public class TimerController : MonoBehaviour 
{
    public Button FreeCoinsButton;
    public Text FreeCoinsButtonText;
    public Text CoinText;

    public Image FreeCoinsUI;

    //timer with variables to be displayed
    private double timer;
    private int minsDisplay;
    private int secsDisplay;
    private int hoursDisplay;

    //time structures to keep track of time using DateTime
    private System.TimeSpan difference;
    private DateTime currentTime;
    private DateTime nextReward;

    //implementation of gaining coins gradually
    int[] rewardIntervals = {10, 30, 180, 480}; // variable is indicating time in minutes which have to pass in order to obtain money
    int rewardCount;
    bool rewardReady;

    void Start()
    {
        //The PlayerPrefs store the nextReward object as integers
        int rewardSeconds = PlayerPrefs.GetInt("seconds");
        int rewardMinutes = PlayerPrefs.GetInt("minutes");
        int rewardHours = PlayerPrefs.GetInt("hours");

        int rewardDay = PlayerPrefs.GetInt("day");
        int rewardMonth = PlayerPrefs.GetInt("month");
        int rewardYear = PlayerPrefs.GetInt("year");

        //This value is used for a index in the array that determines the next reward timer, the reward time will raise if you already got one
        rewardCount = PlayerPrefs.GetInt("rewardIntervalIndex");


        //Get current time and next reward time
        currentTime = DateTime.Now;
        // Year 0 means nothing was saved, so the reward is ready right away.
        if (rewardYear > 0)
            nextReward = new DateTime(rewardYear, rewardMonth, rewardDay, rewardHours, rewardMinutes, rewardSeconds);
        else
            nextReward = currentTime;

        //Compare the two times
        //If the next reward date comes after the current reward date means the time has elapsed, so the reward is ready
        if (DateTime.Compare(nextReward, currentTime) <= 0)
        {
            rewardReady = true;
            timer = 0;
        }
        //If the next reward date comes first than the current reward date means the time hasn't passed yet, so the reward isn't ready
        else
        {
            difference = nextReward - currentTime;
            timer = difference.TotalSeconds;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Update the time passed between the current time and the next reward time 
        currentTime = DateTime.Now;
        difference = nextReward - currentTime;
        timer = difference.TotalSeconds;
        if (timer < 0)
            timer = 0;



        //change timer variable
        hoursDisplay = ((int)timer / 3600);
        minsDisplay = ((int)timer - (hoursDisplay * 3600)) / 60;
        secsDisplay = (int)timer - (hoursDisplay * 3600) - (minsDisplay * 60);

        //only show single digit time segments with zero in front: hh:mm:ss but never a single time segment
        string hTimerText;
        if (hoursDisplay < 10)
        {
            hTimerText = "0" + hoursDisplay.ToString();
        }
        else
            hTimerText = hoursDisplay.ToString();

        string mTimerText;
        if (minsDisplay < 10)
        {
            mTimerText = "0" + minsDisplay.ToString();
        }
        else
            mTimerText = minsDisplay.ToString();

        string sTimerText;
        if (secsDisplay < 10)
        {
            sTimerText = "0" + secsDisplay.ToString();
        }
        else sTimerText = secsDisplay.ToString();

        //Show the timer display if the time hasn't passed yet
        if (timer > 0)
        {
            FreeCoinsButtonText.text = "Free Coins: " + hTimerText + ":" + mTimerText + ":" + sTimerText;
            enableFreeCoinsButton(false);
        }
        //Show the timer is ready if the time has passed yet
        else
        {

            FreeCoinsButtonText.text = "Free coins!";
            enableFreeCoinsButton(true);
        }


    }
    #region Button and coin giving processes

    //This method is called from the click event of the button, it gives the reward and restarts the timer.
    public void RewardGold()
    {
        //Add coins to the player
        int coins = PlayerPrefs.GetInt("coins");
        coins += 50;
        CoinText.text = coins.ToString();
        PlayerPrefs.SetInt("coins", coins);

        //Update next reward time
        bumpRewardTime();

        //Disable button since we got the coins, can't get coin until the time reward has passed
        enableFreeCoinsButton(false);

        //Register current reward, the higher the index, the longer the time needed, it will stop getting raised when the last interval is reached.
        if (rewardCount < rewardIntervals.Length - 1)
        {
            rewardCount++;
            PlayerPrefs.SetInt("rewardIntervalIndex", rewardCount);
        }

        //Show animation in the bottom left corner of the screen
        StartCoroutine("showFreeCoinsUI");
    }

   

    IEnumerator showFreeCoinsUI()
    {
        FreeCoinsUI.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.8f);
        FreeCoinsUI.gameObject.SetActive(false);
    }

    //Enable or disable the button
    void enableFreeCoinsButton(bool shouldEnable)
    {
        if(shouldEnable)
            FreeCoinsButton.interactable = true;
        else
            FreeCoinsButton.interactable = false;
    }
    #endregion

    //Increments the next reward time based on the current reward count
    void bumpRewardTime()
    {
        currentTime = DateTime.Now;

        //the reward time is reached when timer is 0.
        if (timer <= 0)
            //The next reward time is the minutes at the current index of the rewardIntervals array
            nextReward = currentTime.AddMinutes(rewardIntervals[rewardCount]);

        //difference is manually calculated, since rewardtime is an object it is converted to time elapsed in seconds.
        difference = nextReward - currentTime;
        timer = difference.TotalSeconds;


        //Save the next reward element by element.
        PlayerPrefs.SetInt("seconds", nextReward.Second);
        PlayerPrefs.SetInt("minutes", nextReward.Minute);
        PlayerPrefs.SetInt("hours", nextReward.Hour);

        PlayerPrefs.SetInt("day", nextReward.Day);
        PlayerPrefs.SetInt("month", nextReward.Month);
        PlayerPrefs.SetInt("year", nextReward.Year);
    }

}
