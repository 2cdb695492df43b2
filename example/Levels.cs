/*
 * Builds each level prefab in code, under a root named by the level number. The fixed parts are
 * the scoring board with its rings, the floor, the back wall and a side block. Prop then adds one
 * target chosen by (n - 1) % 19, and Mover adds one moving piece chosen by (n - 1) % 12, both as
 * children of the root. Levels 3, 4 and 8 get extra parts before everything else. Chicken and Duck
 * are public because the animal prefabs reuse them with a null parent.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// The level prefabs "Level/N". Each holds a board straight along the aim, 20 units ahead
    /// (rings named by their points), the floor and walls behind, one prop beside the board to the
    /// left and one moving piece up to the right, their kinds taken in turn level by level.
    /// </summary>
    public static class Levels
    {
        /// <summary>
        /// Every prop stands here: 2.6 left of the aim line, at the board's height, and 15 ahead,
        /// nearer than the board at 20.
        /// </summary>
        static readonly Vector3 PropPos = new Vector3(-2.6f, 1.5f, 15);
        /// <summary>
        /// The cube size used for most prop colliders.
        /// </summary>
        static readonly Vector3 Unit = new Vector3(1.6f, 1.6f, 1.6f);

        public static GameObject Level(int n)
        {
            // The root is named by the number alone, for example "12" for level 12.
            GameObject root = new GameObject(n.ToString());
            // Level4Controller and Level8Controller take the first three children.
            for (int i = 0; n == 4 && i < 3; i++)
            {
                // The loop runs three times only when n is 4, placing chickens at x 3, 5 and 7, y
                // 1.5, z 15, each at scale 15. For any other n its condition fails at once, and
                // the duck loop below works the same way for n equal to 8.
                Chicken(root, new Vector3(3 + 2 * i, 1.5f, 15), 15);
            }
            for (int i = 0; n == 8 && i < 3; i++)
            {
                Duck(root, new Vector3(3 + 2 * i, 1.5f, 15), 15);
            }
            if (n == 3)
            {
                // Two blades, out of the aim's way, that the level's own controller turns.
                Level3Controller turner = root.AddComponent<Level3Controller>();
                // Both blades sit 8 to either side, 6 up and 30 ahead, beyond the board.
                turner.RotateObjPool = new[] { Go("Blade0", root, -8, 6, 30), Go("Blade1", root, 8, 6, 30) };
                turner.dir = Level3Controller.Direction.Z;
                turner.speed = 2;
            }
            // The board sits on the aim line, 1.5 up and 20 ahead, tagged Target and carrying the
            // target script.
            GameObject board = Go("Board", root, 0, 1.5f, 20);
            board.tag = "Target";
            board.AddComponent<TargetScript>();
            // The board's camera starts inactive, 4 in front of the board and 1 up.
            Go("Camera", board, 0, 1, -4).Off().AddComponent<Camera>();
            // The 1.4-square "10" ring is 0.2 nearer the shooter than the 4-square "5" ring, so a
            // shot at the center meets the 10 trigger first.
            Block("10", board, "Target", new Vector3(0, 0, -0.2f), new Vector3(1.4f, 1.4f, 0.2f), true);
            Block("5", board, "Target", Vector3.zero, new Vector3(4, 4, 0.2f), true);
            // Floor and walls take Block's solid default. The floor's top face is at y 0 (center
            // -5, height 10), and the wall's front face is at z 105 (center 110, depth 10).
            Block("Floor", root, "Floor", new Vector3(0, -5, 60), new Vector3(200, 10, 200));
            Block("Wall", root, "Wall", new Vector3(0, 40, 110), new Vector3(200, 100, 10));
            Block("Far", root, "Far", new Vector3(-12, 3, 40), new Vector3(6, 6, 10));
            // Kinds cycle with the level number: levels 1 and 20 both get kind 0, the apple, and
            // level 19 gets kind 18, the mask.
            Prop(root, (n - 1) % 19);
            // The mover stands at (6, 6, 25), up and right of the board. Level 12 gets kind 11,
            // the fan, and level 13 starts again at kind 0.
            Mover(Go("Mover", root, 6, 6, 25), (n - 1) % 12);
            return root;
        }

        static void Prop(GameObject root, int kind)
        {
            switch (kind)
            {
                case 0:
                    Fruit<AppleScript>(root, "Apple", "Apple", true);
                    break;
                case 1:
                    Fruit<WatermelonScript>(root, "XiGua", "XiGua", true);
                    break;
                case 2:
                    Fruit<PineAppleScript>(root, "Pineapple", "Pineapple", false);
                    break;
                case 3:
                    // The balloon's trigger is on its Ball child, with a rope 1 below and an
                    // inactive particle child.
                    GameObject balloon = Go("Balloon", root, PropPos);
                    balloon.AddComponent<BalloonScript>();
                    Block("Ball", balloon, "Balloon", Vector3.zero, Unit, true);
                    Go("Rope", balloon, 0, -1, 0);
                    Ps("气球爆炸", balloon);
                    break;
                case 4:
                    // The dish root falls by its own body, while its flattened Plate child carries
                    // the Dish tag and a trigger mesh collider.
                    GameObject plate = Go("Plate", Falling<DishScript>(root, "Dish"));
                    plate.tag = "Dish";
                    plate.transform.localScale = new Vector3(1.6f, 0.6f, 1.6f);
                    plate.AddComponent<MeshCollider>().isTrigger = true;
                    break;
                case 5:
                    // Bottle, bubble and bulb differ only in where the collider sits: on a direct
                    // Glass child for the bottle, and one level further down, under Film or Glass,
                    // for the bubble and the bulb.
                    Block("Glass", Falling<BottleScript>(root, "Bottle"), "Bottle", Vector3.zero, Unit, true);
                    break;
                case 6:
                    Block("Mesh", Go("Film", Falling<BubbleScript>(root, "Bubble")), "Bubble", Vector3.zero, Unit, true);
                    break;
                case 7:
                    Block("Mesh", Go("Glass", Falling<BulbScript>(root, "Bulb")), "Bulb", Vector3.zero, Unit, true);
                    break;
                case 8:
                    BadPerson(root);
                    break;
                case 9:
                    // The points are the collider's name.
                    Block("10", Go("Body", Falling<DollScript>(root, "Doll")), "Doll", Vector3.zero, Unit, true);
                    break;
                case 10:
                    Chicken(root, PropPos, 15);
                    break;
                case 11:
                    Duck(root, PropPos, 15);
                    break;
                case 12:
                    Block("Piece", Falling<CraftScript>(root, "Craft"), "Craft", Vector3.zero, Unit, true);
                    break;
                case 13:
                    BombWall(root);
                    break;
                case 14:
                    // The human target stands on a HumanStand holder, and its 1.6 by 2.4 by 0.4
                    // collider is named 10.
                    GameObject human = Go("HumanTarget", Go("HumanStand", root, PropPos));
                    human.AddComponent<HumanTargetScript>();
                    Block("10", human, "HumanTarget", Vector3.zero, new Vector3(1.6f, 2.4f, 0.4f), true);
                    break;
                case 15:
                    // The post's 1 by 3 by 1 trigger is tagged Wooden and sits on a child named
                    // Cube.
                    Block("Cube", Go("Post", root, PropPos), "Wooden", Vector3.zero, new Vector3(1, 3, 1), true);
                    break;
                case 16:
                    // Tu and Tie pass no trigger flag, so they get solid 2 by 2 by 6 blocks.
                    Block("Tu", root, "Tu", PropPos, new Vector3(2, 2, 6));
                    break;
                case 17:
                    Block("Tie", root, "Tie", PropPos, new Vector3(2, 2, 6));
                    break;
                default:
                    // Kind 18 and any other value fall here.
                    Block("Mask", root, "Mask", PropPos, Unit, true);
                    break;
            }
        }

        /// <summary>
        /// Apple and watermelon: collider two levels below the script; pineapple: one level below.
        /// </summary>
        static void Fruit<T>(GameObject root, string name, string tag, bool deep) where T : AppleScript
        {
            // The constraint means each fruit script is an AppleScript or derives from one, so all
            // three fruits share this child layout.
            GameObject fruit = Go(name, root, PropPos);
            fruit.AddComponent<T>();
            // HoleApple is the whole fruit, present from the start; HalfApple is built inactive
            // beside it.
            GameObject whole = Go("HoleApple", fruit);
            Go("HalfApple", fruit).Off();
            Ps("苹果爆炸", fruit);
            if (deep)
            {
                // Both branches give a trigger tagged with the fruit's tag, because Block is
                // passed true here and Col defaults to true.
                Block("Mesh", whole, tag, Vector3.zero, Unit, true);
            }
            else
            {
                whole.Col(tag, Unit);
            }
        }

        /// <summary>
        /// A prop whose script drops it by its own Rigidbody.
        /// </summary>
        static GameObject Falling<T>(GameObject root, string name) where T : MonoBehaviour
        {
            GameObject go = Go(name, root, PropPos);
            // Body turns gravity off, so the prop stays at PropPos until something moves it.
            go.Body();
            go.AddComponent<T>();
            return go;
        }

        /// <summary>
        /// Seven loose parts (tag BadPerson) that the hit blows apart, then its camera.
        /// </summary>
        static void BadPerson(GameObject root)
        {
            GameObject person = Go("BadPerson", root, PropPos);
            person.AddComponent<BadPersonScript>();
            // Seven x, y pairs, read as xy[2 * i] and xy[2 * i + 1]. Part 0 is at (0, 1); parts 1
            // to 3 are at (0, 0.4), (-0.6, 0.4) and (0.6, 0.4); parts 4 and 5 are at (-0.3, -0.4)
            // and (0.3, -0.4); part 6 is at (0, -1).
            float[] xy = { 0, 1, 0, 0.4f, -0.6f, 0.4f, 0.6f, 0.4f, -0.3f, -0.4f, 0.3f, -0.4f, 0, -1 };
            for (int i = 0; i < 7; i++)
            {
                GameObject part = Go("Part" + i, person, xy[2 * i], xy[2 * i + 1], 0);
                part.tag = "BadPerson";
                part.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                // Each part gets its own trigger mesh collider and gravity-free body, so each part
                // can move on its own.
                part.AddComponent<MeshCollider>().isTrigger = true;
                part.Body();
            }
            // The camera is added after the parts and starts inactive, 3 behind the person and 1
            // up.
            Go("Camera", person, 0, 1, -3).Off().AddComponent<Camera>();
        }

        /// <summary>
        /// The bomb rides Machine/ZhuZi between StartPos and EndPos; hitting it removes WallParent.
        /// </summary>
        static void BombWall(GameObject root)
        {
            GameObject wall = Go("BombWall", root, PropPos);
            wall.AddComponent<BombWallController>();
            // The bomb sits three levels down, under BombWall/Machine/ZhuZi, with a trigger
            // collider tagged Bomb.
            GameObject bomb = Go("Bomb", Go("ZhuZi", Go("Machine", wall))).Col("Bomb", Unit);
            bomb.AddComponent<BombScript>();
            Ps("小爆炸", bomb);
            Go("炸弹", bomb);
            Go("StartPos", wall);
            // EndPos is 0.4 above StartPos, which sits at the wall object's origin.
            Go("EndPos", wall, 0, 0.4f, 0);
            // The bricks sit 3 behind, under WallParent, as a solid block tagged Wall.
            Block("Bricks", Go("WallParent", wall, 0, 0, 3), "Wall", Vector3.zero, new Vector3(3, 3, 0.5f));
        }

        public static GameObject Chicken(GameObject parent, Vector3 pos, float scale)
        {
            GameObject chicken = Animal("Chicken", parent, pos, scale);
            // The chicken gets an Animator, whereas the duck gets an Animation with named clips.
            chicken.AddComponent<Animator>();
            chicken.AddComponent<ChickenScript>();
            return chicken;
        }

        public static GameObject Duck(GameObject parent, Vector3 pos, float scale)
        {
            GameObject duck = Animal("DUCK", parent, pos, scale);
            // walk comes first, so it becomes the duck's default clip.
            duck.Anim("walk", "eat", "swim");
            duck.AddComponent<DuckScript>();
            return duck;
        }

        /// <summary>
        /// A 0.1 unit animal whose body collider names it through MakeSureParent.
        /// </summary>
        static GameObject Animal(string name, GameObject parent, Vector3 pos, float scale)
        {
            // With a null parent, as the Chicken and DUCK prefabs pass, pos is ignored and the
            // animal is left unparented at the origin.
            GameObject go = parent == null ? new GameObject(name) : Go(name, parent, pos);
            go.transform.localScale = new Vector3(scale, scale, scale);
            // The 0.1 cube collider grows with the scale: at scale 15 it spans 1.5 units, at scale
            // 1 only 0.1. Its tag is Duck for the DUCK object and Chicken otherwise.
            GameObject body = Block("Body", go, name == "DUCK" ? "Duck" : "Chicken", Vector3.zero, new Vector3(0.1f, 0.1f, 0.1f), true);
            body.AddComponent<MakeSureParent>().TheParent = go;
            return go;
        }

        /// <summary>
        /// The moving pieces, without colliders, out of the aim's way.
        /// </summary>
        static void Mover(GameObject g, int kind)
        {
            // Seed is an inactive template handed to the spawners in kinds 6, 9 and 10; every
            // other kind leaves it unused under the mover.
            GameObject seed = Go("Seed", g).Off();
            switch (kind)
            {
                case 0:
                    WaveMoveScript wave = Go("Platform", g).AddComponent<WaveMoveScript>();
                    wave.MovePeriod = -1;
                    // The platform stops 0.5 at each of two points 4 apart and takes 1.5 to travel
                    // between them. The second point also turns it 90 over 0.5.
                    wave.movePos.Add(new WaveMoveScript.moveData { pos = Go("P0", g, -2, 0, 0).transform, StopTime = 0.5f, moveTime = 1.5f });
                    wave.movePos.Add(new WaveMoveScript.moveData { pos = Go("P1", g, 2, 0, 0).transform, StopTime = 0.5f, moveTime = 1.5f, Rotate = 90, RotateTime = 0.5f });
                    break;
                case 1:
                    PathRoll path = Go("Cart", g).AddComponent<PathRoll>();
                    // The cart's two points are 3 apart at height 2, with a 2-second move and a
                    // 0.5 stop at each.
                    path.movePos.Add(new PathRoll.moveData { pos = Go("P0", g, 0, 2, 0).transform, StopTime = 0.5f, moveTime = 2 });
                    path.movePos.Add(new PathRoll.moveData { pos = Go("P1", g, 3, 2, 0).transform, StopTime = 0.5f, moveTime = 2 });
                    break;
                case 2:
                    BezierCurve curve = Go("Curve", g).AddComponent<BezierCurve>();
                    // The three control points are centered on x 6, at heights 6 to 8 and depth
                    // 25, matching the mover's own height and depth.
                    curve.vecList = new List<Vector3> { new Vector3(4, 6, 25), new Vector3(6, 8, 25), new Vector3(8, 6, 25) };
                    curve.moveTime = 2;
                    curve.m_LoopMode = GamEnum.LoopMode.ClockwiseOrAnticlockwise;
                    curve.moveTarget = Go("Bird", curve.gameObject).transform;
                    break;
                case 3:
                    // The manager's Awake runs before its children's, which register with it.
                    g.AddComponent<BounceMananager>().BounceperiodTime = 1;
                    for (int i = 0; i < 2; i++)
                    {
                        // The two springs stand at x 0 and x 2 under the manager.
                        BounceRotate bounce = Go("Spring" + i, g, 2 * i, 0, 0).AddComponent<BounceRotate>();
                        bounce.maxangle = 40;
                        bounce.BounceTime = 0.4f;
                    }
                    break;
                case 4:
                    // Kinds 4, 5, 7 and 8 put their script on the mover itself rather than on a
                    // child.
                    ConeRotate cone = g.AddComponent<ConeRotate>();
                    cone.ExcursionAngle = 20;
                    cone.RoatatePeriod = 2;
                    break;
                case 5:
                    VerticalSwitch swing = g.AddComponent<VerticalSwitch>();
                    swing.DeayTime = 0.5f;
                    swing.SwingAngle = 30;
                    swing.SwingPeriod = 0.6f;
                    swing.M_Rotate = GamEnum.RotateType.Z;
                    break;
                case 6:
                    ObjectRotate wheel = g.AddComponent<ObjectRotate>();
                    wheel.RoatateAngle = 90;
                    wheel.RotateTime = 1;
                    wheel.M_Rotate = GamEnum.RotateType.Y;
                    // The wheel and the spawner share the mover object, and the spawner's template
                    // list holds only the inactive seed.
                    InstantiationObjMananger spawner = g.AddComponent<InstantiationObjMananger>();
                    spawner.inversionMananger = true;
                    spawner.InstacneTime = 0.5f;
                    spawner.target = new[] { seed };
                    break;
                case 7:
                    RotateAangle turn = g.AddComponent<RotateAangle>();
                    turn.Angle = 90;
                    turn.Time = 2;
                    turn.RotateType = GamEnum.RotateType.Y;
                    break;
                case 8:
                    TwennScale scale = g.AddComponent<TwennScale>();
                    scale.Scale = new Vector3(2, 2, 2);
                    scale.Time = 1;
                    scale.loopMode = GamEnum.LoopMode.ClockwiseOrAnticlockwise;
                    scale.Ease = Ease.Linear;
                    break;
                case 9:
                    BulleyeRoll roll = g.AddComponent<BulleyeRoll>();
                    roll.InstacneTime = 2;
                    roll.target = new[] { seed };
                    break;
                case 10:
                    CloneScript clone = g.AddComponent<CloneScript>();
                    clone.length = 3;
                    clone.waittime = 1;
                    clone.NeedCloneObj = seed;
                    break;
                default:
                    // Kind 11 and any other value fall here: the manager goes on the mover, and a
                    // Fan child gets one default clip named Fan.
                    g.AddComponent<AnimationMananger>();
                    Go("Fan", g).Anim("Fan");
                    break;
            }
        }
    }
}
