/*
 * Spins every object in RotateObjPool about one axis each frame, and holds still while the
 * GameManager reports a camera change.
 */
using UnityEngine;

public class Level3Controller : MonoBehaviour
{
    public GameObject[] RotateObjPool;
    public Direction dir;
    Vector3 rotateAngle;
    public int speed;

    void Start()
    {
        // Turns the chosen axis into a per-frame rotation of speed degrees; for example, Y with
        // speed 2 gives (0, 2, 0).
        switch (dir)
        {
            case Direction.X:
                rotateAngle = new Vector3(speed, 0, 0);
                break;
            case Direction.Y:
                rotateAngle = new Vector3(0, speed, 0);
                break;
            case Direction.Z:
                rotateAngle = new Vector3(0, 0, speed);
                break;
            default:
                break;
        }
    }

    void Update()
    {
        if (!MonoSingleton<GameManager>.Instance.IsCameraChange)
        {
            for (int x = 0; x < RotateObjPool.Length; x++)
            {
                // The rotation is per frame and not scaled by time, so the spin rate follows the
                // frame rate.
                RotateObjPool[x].transform.Rotate(rotateAngle);
            }
        }
    }

    public enum Direction
    {
        X = 0, Y = 1, Z = 2
    }
}
