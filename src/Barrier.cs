/*
 * Handles collisions with objects tagged "Barrier": each hit stops the walker on PlayerCube, plays
 * the hurt animation, hides one heart, destroys the obstacle and schedules recovery two seconds
 * later. The static hurt counter is shared by every instance and reset in Start. On the second hit
 * and after, ShowPanel runs one second later to show the fail panel, pause the game and request
 * ads. Two branches split on whether Player is active, and speedup and speedup1 restore each one.
 */
using UnityEngine;
public class Barrier : MonoBehaviour
{
    /// <summary>
    /// Number of barriers hit so far; Start sets it back to 0.
    /// </summary>
    public static int hurt= 0;
    public GameObject[] hearts;

    //Animator
    private Animator anim;
    //Nhân Vật MainChar
    public GameObject Player;

    //TOC DO CHARACTER
    public GameObject PlayerCube;


    /// <summary>
    /// Which input mode a hit switched off: 1 for tilt, 2 for touch, 0 once restored.
    /// </summary>
    int control;
    public GameObject LevelFail;


    Service service;
    void Start()
    {
        hurt = 0;
        service = Camera.main.GetComponent<Service>();
    }

    void OnTriggerEnter(Collider other)
    {
        // Player is visible here; the branch at 80 covers the case where it is inactive.
        if (other.tag == "Barrier" && Player.activeSelf)
        {
            //Dừng lại di chuyển
            PlayerCube.GetComponent<SplineWalker>().Speed=0;

            // Worked example: first hit, hurt is 0, heart 0 hides and hurt becomes 1; second hit
            // hides heart 1, schedules ShowPanel and leaves hurt at 2.
            if(hurt == 0)
            {
                //Gọi animation hurt
                anim = Player.GetComponent<Animator>();
                anim.SetBool("hurt", true);
                hearts[0].SetActive(false);
            }
            if(hurt == 1)
            {
                //Gọi animation hurt
                anim = Player.GetComponent<Animator>();
                anim.SetBool("hurt", true);
                hearts[1].SetActive(false);
            }
            if(hurt >= 2)
            {
                //Gọi animation hurt
                anim = Player.GetComponent<Animator>();
                anim.SetBool("hurt", true);
                
            }
            // Steering is switched off during the knockback, and the saved mode lets speedup turn
            // the same one back on.
            if (choosecontrol.tilt)
            {
                control = 1;
                choosecontrol.tilt = false;
            }
           
            else if (choosecontrol.touch)
            {
                control = 2;
                choosecontrol.touch = false; 
            }

           
            //Xoá vật cản
            Destroy(other.gameObject);
            Invoke("speedup", 2f);
            // Checked before the increment, so it fires from the second hit on.
            if(hurt >= 1)
            {
                //Hiển thị fail
                Invoke("ShowPanel", 1);
            }
            //Player treo thêm 1 chướng ngại nữa
            hurt++;
        }
        if (other.tag == "Barrier" && !Player.activeSelf)
        {
            if (hurt == 0)
            {
                //Gọi animation hurt xe
                anim = Player.GetComponent<Animator>();
                anim.SetBool("hurt", true);
                hearts[0].SetActive(false);
            }
            if (hurt == 1)
            {
                //Gọi animation hurt xe
                anim = Player.GetComponent<Animator>();
                anim.SetBool("hurt", true);
                hearts[1].SetActive(false);
            }
            if (hurt >= 2)
            {
                //Gọi animation hurt xe
                anim = Player.GetComponent<Animator>();
                anim.SetBool("hurt", true);

            }
            //Dừng lại di chuyển
            PlayerCube.GetComponent<SplineWalker>().Speed=0;

            //Giảm thời gian thẻ
            skateboard.time = 10;

            //Huỷ bỏ vật cản
            Destroy(other.gameObject);
            // This branch never sets control, so speedup1 restores whatever mode an earlier hit
            // saved.
            Invoke("speedup1", 2f);
            if (hurt >= 1)
            {
                //Hiển thị fail game
                Invoke("ShowPanel", 1);
            }
            
            //Tăng giá trị vật cản
            hurt++;
           
        }

    }

    void ShowPanel()
    {
        LevelFail.SetActive(true);
        anim.SetBool("hurt", false);
        // Pausing time also holds back the pending two-second speedup, because Invoke runs on
        // scaled time.
        Time.timeScale = 0;
        service.CallShowAds();
    }

    void speedup()
    {
        if (control == 1)
        {
            control = 0;
            choosecontrol.tilt = true;
        }
      
        else if (control == 2)
        {
            control = 0;
            choosecontrol.touch = true;
        }

        //Dừng gọi animation hurt
        anim.SetBool("hurt", false);
        // Speed 1 resumes movement after the stop set in OnTriggerEnter.
        PlayerCube.GetComponent<SplineWalker>().Speed = 1;
    }

    void speedup1()
    {
        if (control == 1)
        {
            control = 0;
            choosecontrol.tilt = true;
        }
        
        else if (control == 2)
        {
            control = 0;
            choosecontrol.touch = true;
        }

        //Dừng gọi animation hurt  
        anim.SetBool("hurt", false);
        PlayerCube.GetComponent<SplineWalker>().Speed = 1;
    }


   
}
