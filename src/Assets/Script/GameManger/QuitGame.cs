/*
 * Quits the app when Escape is pressed twice within one second; the first press only arms
 * exitMessage.
 */
using UnityEngine;
using System.Collections;

public class QuitGame : MonoBehaviour {
    public bool exitMessage = false;// 是否出现提示

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!exitMessage)
            {
                exitMessage = true;
                StartCoroutine("ResetQuitMessage");// 1秒内按两次退出键
            }
            else
            {
                Application.Quit();//  退出应用程序
            }
        }
    }
    /// <summary>
    /// Disarms the first press after one second, so a later Escape starts the count again.
    /// </summary>
    IEnumerator ResetQuitMessage()
    {
        yield return new WaitForSeconds(1.0f);// 等待一秒钟退出协程
        if (exitMessage)
            exitMessage = false;
    }
}
