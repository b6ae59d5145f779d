/*
 * Shows Loading_Canvas and loads the named scene asynchronously in a coroutine started by name.
 * The static me points at the live instance from Awake until 0.01 s after loading begins.
 */
using System.Collections;
using UnityEngine;

public class LoadManager : MonoBehaviour 

{
    public string levelName;

    public static LoadManager me;
    void Awake()
    {
        me = this;
    }
	
    public void StartLoading(string lvl)
    {
        levelName = lvl;

        GameObject.Find("Loading_Canvas").GetComponent<Canvas>().enabled = true;

        StartCoroutine("load");
    }

    AsyncOperation async;
    IEnumerator load()
    {
        async = Application.LoadLevelAsync(levelName);
        async.allowSceneActivation = true;

        yield return new WaitForSeconds(0.01f);

        me = null;
        yield return async;
    }

}
