/*
 * Moves the Machine child back and forth between the StartPos and EndPos markers in an endless
 * loop with a pause at each end. One MoveTime value drives the loop, and it advances only while
 * GameManager is not changing cameras. NeedDivide sets the speed: 4 normally and 2 on level 92.
 */
using UnityEngine;

public class BombWallController : MonoBehaviour
{
    GameObject Machine;
    GameObject ZhuZi;
    GameObject Bomb;
    Vector3 StartPos, EndPos;
    GameObject WallParent;
    float NeedDivide;
    private float MoveTime;

    // Start is called before the first frame update
    void Start()
    {
        Machine = transform.Find("Machine").gameObject;
        ZhuZi = Machine.transform.Find("ZhuZi").gameObject;
        Bomb = Machine.transform.Find("ZhuZi/Bomb").gameObject;
        StartPos = transform.Find("StartPos").localPosition;
        EndPos = transform.Find("EndPos").localPosition;
        WallParent = transform.Find("WallParent").gameObject;
        //第92关，炸弹移动速度2倍
        if (MonoSingleton<GameManager>.Instance.NowLevel == 92)
        {
            NeedDivide = 2;
        }
        else
        {
            NeedDivide = 4;
        }
    }

    void Update()
    {
        if (!MonoSingleton<GameManager>.Instance.IsCameraChange)
        {
            // With NeedDivide 4, MoveTime rises 0.25 per second: the out leg from 0 to 1 takes 4
            // s, then 1 to 1.25 is a 1 s pause. The return leg from 2 to 3 takes 4 s, followed by
            // another 1 s pause to 3.25. Level 92 halves each of these.
            MoveTime += Time.deltaTime / NeedDivide;   //位置1s,停顿0.25
            if (MoveTime <= 1)
            {
                Machine.transform.localPosition = Vector3.Lerp(StartPos, EndPos, MoveTime);
            }
            else if (MoveTime > 1.25f && MoveTime < 2f)
            {
                // Jumping to 2 skips the empty range from 1.25 to 2, so the return leg starts
                // right after the pause.
                MoveTime = 2;
            }
            else if (MoveTime >= 2 && MoveTime < 3)
            {
                Machine.transform.localPosition = Vector3.Lerp(EndPos, StartPos, MoveTime - 2);
            }
            else if (MoveTime > 3.25)
            {
                // Restarting at 0 drops any overshoot past 3.25, so each cycle starts exactly at
                // StartPos.
                MoveTime = 0;
            }
        }
    }
}
