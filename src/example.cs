/*
 * Shows a frames-per-second counter: Update counts frames and recomputes fps once more than
 * updateInterval real seconds have passed, and OnGUI draws the value in large red text.
 */
using UnityEngine;

public class example : MonoBehaviour
{
    private double lastInterval;
      
    private int frames;
 
    private float fps;
 
    public float updateInterval = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;

        frames = 0;
    }

    void OnGUI()
    {
        GUIStyle style = new GUIStyle();

        style.normal.background = null;   //设置背景填充

        style.normal.textColor = Color.red;   //设置字体颜色 

        style.fontSize = 60;  //字体大小

        GUILayout.Label(" "+ fps.ToString("f2"), style);

    }

    // Update is called once per frame
    void Update()
    {
        ++frames;
 
        float timeNow = Time.realtimeSinceStartup;
 
        if (timeNow > lastInterval + updateInterval)
 
        {
 
            // For example, 30 frames over 0.5 s gives 60.00. realtimeSinceStartup ignores
            // timeScale, so readings hold while the game is slowed or paused.
            fps = (float) (frames / (timeNow - lastInterval));
 
            frames = 0;
 
            lastInterval = timeNow;
 
        }

    }
}
