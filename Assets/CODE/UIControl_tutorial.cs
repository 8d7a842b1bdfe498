/*
 * Marks the tutorial as seen in PlayerPrefs as soon as the scene starts, which makes the intro's
 * selectChooseLevel skip it afterwards. GotIt loads ChooseLevel asynchronously and waits frame by
 * frame until the load is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIControl_tutorial : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("tutorial_shown", 1);
    }

    public void GotIt()
    {
        StartCoroutine(ChooseLevelCoroutine());
    }

    IEnumerator freeVersionCoroutine()
    {


        AsyncOperation async = SceneManager.LoadSceneAsync("FreeVersion");

        while (!async.isDone)
        {
            yield return null;
        }



    }


    IEnumerator ChooseLevelCoroutine()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync("ChooseLevel");

        while (!async.isDone)
        {
            yield return null;
        }


    }

}
