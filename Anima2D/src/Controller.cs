/*
 * Forwards on-screen button presses to the static movement, jump and attack commands of
 * PlayerController. Each handler ignores the press while Time.timeScale is 0 and rereads the
 * "PLAYER" preference on every press, with 1 as the default. It forwards only when that value is
 * 1; for 2 or any other value nothing happens.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controller : MonoBehaviour
{
    int nowstage;

    int pn = 1;//键盘控制1；手机控制2；


    //左移動ボタン
    public void LeftButton()
    {
        // A paused game drops the press; it is not replayed on resume.
        if (Time.timeScale != 0)
        {
            pn = PlayerPrefs.GetInt("PLAYER", 1);
            if (pn == 1)
            {
                PlayerController.MoveLeft();
            }
            else if (pn == 2)
            {
            }
        }
    }

    //右移動ボタン
    public void RightButton()
    {
        if (Time.timeScale != 0)
        {
            pn = PlayerPrefs.GetInt("PLAYER", 1);
            if (pn == 1)
            {
                PlayerController.MoveRight();
            }
            else if (pn == 2)
            {
            }
        }
    }
    //移動ボタン放したとき
    public void ButtonOut()
    {
        if (Time.timeScale != 0)
        {
            pn = PlayerPrefs.GetInt("PLAYER", 1);
            if (pn == 1)
            {
                // Only the direction is cleared, so the player keeps facing the way it last moved.
                PlayerController.Stop();
            }
            else if (pn == 2)
            {
            }
        }

    }

    public void JumpButton()
    {
        if (Time.timeScale != 0)
        {
            pn = PlayerPrefs.GetInt("PLAYER", 1);
            if (pn == 1)
            {
                PlayerController.Jumping();
            }
            else if (pn == 2)
            {
            }
        }

    }
    public void AttackButton()
    {
        if (Time.timeScale != 0)
        {
            pn = PlayerPrefs.GetInt("PLAYER", 1);
            if (pn == 1)
            {
                PlayerController.Attack();
            }
            else if (pn == 2)
            {
            }
        }

    }

}
