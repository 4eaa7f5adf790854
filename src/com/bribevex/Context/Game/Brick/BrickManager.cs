/*
 * Runs a drop-and-merge brick game on Unity physics. A held cube follows the touch's x position
 * and is dropped into a container when the finger lifts. Pairs reported through CubeTogether are
 * merged by CubeDestroy and CubeLevelUpgrade. Update drives input, the dead-line timer, saving the
 * cube layout at most every 5 s, and delayed red-packet display. Reaching the stage maximum starts
 * PointUpgrade, which stacks a new container below, moves the camera and re-renders number
 * textures. GamePoint (stage limits), NumberTexture2Ds and cubeList are shared by all these paths,
 * and GameInit must render textures before any cube is created.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.Context.Game.Brick
{
    public class BrickManager : SDK.Http.SingletonMonoBehaviour<BrickManager>
    {
        //生成方块预制体池
        PrefabPool cubePrefabPool;
        //将要生成的方块
        Cube? readyCube = null;
        //是否正在计算按下屏幕
        bool isPress = false;
        //触摸屏幕位置
        Vector3 touchPosition = Vector3.zero;
        //承载区域组件
        GameObject cubeContain;
        //老承载区，升级留存
        GameObject oldContain;
        //主摄像机
        GameObject camera;
        //当前已经放置的砖石颜色列表
        List<Cube> cubeList = new List<Cube>();
        //锁定方块
        Cube lockedCube;
        //游戏是否暂停
        bool isPause = false;
        //当前关卡相关参数
        public Point GamePoint;
        //桌面皮肤
        GameObject Skin;
        //是否游戏初始化结束
        bool isInitFinished = false;
        //CurrentSkinID
        public int CurrentSkinID = 1;

        //下一个是否为红包砖块
        bool nextIsRedPacketCube = false;
        //是否隔一帧显示红包
        bool isShowRedPacket = false;

        //上次保存数据的时间
        float lastSaveTime = 0f;

        //上次合成时间
        float lastComboTime;
        //连击次数
        int lastComboCount;
        //正在显示的连击文字
        IEnumerator cubeCombo;
        //数字文本
        TextMeshPro textMeshPro;
        //数字摄像机
        Camera numberCamera;
        //本地进度
        int localProgress;
        //当前游戏状态
        GameState gameState;
        //数字贴图
        public Texture2D[] NumberTexture2Ds = new Texture2D[13];

        //游戏状态，确定红包相关操作显示状态
        private enum GameState
        {
            /// <summary>
            /// Init lasts until GameInit finishes; Common enables the dead-line check and progress
            /// saving; PointUpgrade covers a stage change; GameOver is set by GameOver() and left
            /// again through GameContinue or GameRestartDelay.
            /// </summary>
            [Description("初始化")]
            Init,
            [Description("正常")]
            Common,
            [Description("关卡升级")]
            PointUpgrade,
            [Description("游戏死亡")]
            GameOver
        }
        public void SetAfterInitCallback(Action callback)
        {
            _afterInitCallback = callback;
        }


        private void Awake()
        {
            // The camera field is assigned only inside this callback when loading succeeds, and
            // GameStart's camera tween relies on it later.
            RInstancePrefabLoader.Load(PathUtils.BrickCameraResourcePath, true, transform, (ok, go) => {
                if (ok)
                {
                    camera = (GameObject)go;
                }
            });

            textMeshPro = GetComponentInChildren<TextMeshPro>();
            numberCamera = transform.Find("NumberCamera").GetComponent<Camera>();
            // Thirteen slots cover every stage range: GetNumberTexture fills NumberMax - NumberMin
            // + 1 slots, at most 12 (stage 4 gives 0..11, and every later stage spans 11 numbers).
            NumberTexture2Ds = new Texture2D[13];
            localProgress = 0;
            gameState = GameState.Init;
        }

        /// <summary>
        /// Door tint per table skin, indexed directly by skinId in AddNewSkin, so skin ids must
        /// stay within 0..10.
        /// </summary>
        Color[] doorColors = new Color[] {
            new Color(234/255f, 60/255f,131/255f),  new Color(234/255f, 60/255f,131/255f),
            new Color(232/255f, 89/255f,75/255f),   new Color(63/255f, 58/255f,232/255f),
            new Color(63/255f, 58/255f,232/255f),   new Color(234/255f, 87/255f,65/255f),
            new Color(51/255f, 136/255f,238/255f),  new Color(107/255f, 186/255f,190/255f),
            new Color(237/255f,56/255f,86/255f),    new Color(237/255f,56/255f,86/255f),
            new Color(237/255f,56/255f,86/255f)
        };
        /// <summary>
        /// Invoked unconditionally by Init, so SetAfterInitCallback must run first or Invoke throws
        /// a NullReferenceException.
        /// </summary>
        private Action _afterInitCallback;

        private void Start()
        {
        
        }

        /// <summary>
        /// StartCoroutine runs GameInit only up to its first yield, so the callback fires before
        /// textures, the container and cubes exist.
        /// </summary>
        public void Init()
        {
            GamePoint = new Point(Singleton<BrickModel>.Instance.Stage);
            StartCoroutine(GameInit());
            _afterInitCallback.Invoke();
        }

        /// <summary>
        /// Set by PointUpgrade while cubes move from the old container into the new one; Update
        /// clears it and calls CloseContain once no cube remains.
        /// </summary>
        bool bOpenTopEdge = false;
        /// <summary>
        /// Time of the last touch frame; it stays 0 until the first touch, which keeps the idle
        /// guide off.
        /// </summary>
        private float lastActionTime = 0f;
        // Update is called once per frame
        void Update()
        {
            // Ten seconds without a touch re-dispatches the guide signal on every following frame
            // until a new touch resets this time.
            if (lastActionTime != 0 && Time.time > lastActionTime + 10)
            {
                Singleton<BrickSignalManager>.Instance.ViewSignalManager.BallSetPanelBeginnerGuidSignal.Dispatch(true, 1);
            }

            if (!isInitFinished)
            {
                return;
            }
            
            // While paused or after game over the press flag is dropped without releasing the
            // cube, so the held cube stays put instead of falling.
            if (isPause || bGameOver)
            {
                isPress = false;
                return;
            }

            //添加触屏操作
            //读取触屏个数
            var touchCount = Input.touchCount;
            //当大于0时，进行触屏操作
            if (touchCount > 0)
            {
                //获取触屏类
                Touch touch = Input.GetTouch(0);

                //当手指碰到屏幕时且当前没有按下屏幕，且没有按下暂停界面时
                if (touch.phase == TouchPhase.Began && !isPress && !isPause && IsPointerOffUI() && readyCube != null)
                {
                    // A press starts only when a touch begins off the UI and a cube is held; the
                    // guide line takes the held cube's color and its particles restart.
                    isPress = true;
                    //调出线
                    cubeContain.transform.Find("Line").gameObject.SetActive(true);
                    // ParticleSystem.main returns an accessor that writes through to the system,
                    // so setting startColor on this local copy takes effect.
                    var main = cubeContain.transform.Find("Line").GetComponent<ParticleSystem>().main;
                    main.startColor = readyCube.Value.Prefab.GetComponent<BrickCube>().	color;
                    cubeContain.transform.Find("Line").GetComponent<ParticleSystem>().Stop();
                    cubeContain.transform.Find("Line").GetComponent<ParticleSystem>().Play();
                }

                //获取手指触屏位置
                touchPosition = touch.position;

                // Every touch frame hides the guide and restarts the idle timer.
                Singleton<BrickSignalManager>.Instance.ViewSignalManager.BallSetPanelBeginnerGuidSignal.Dispatch(false, 1);
                lastActionTime = Time.time;
            }
            //手指离开屏幕主动将按下时间调0,亦或者touch.phase == TouchPhase.Ended
            else
            if (isPress)
            {
                // Release is detected by the touch count dropping to zero rather than by
                // TouchPhase.Ended; the line is hidden and EnableReadyCube starts the fall.
                isPress = false;
                cubeContain.transform.Find("Line").GetComponent<ParticleSystem>().Stop();
                cubeContain.transform.Find("Line").gameObject.SetActive(false);
                StartCoroutine(EnableReadyCube());
            }

            //手指碰到屏幕，方块就移到手指对应的x位置上去
            if (isPress)
            {
                MouseFollow();
            }

            // During a stage change the dead line is not checked. Instead Update waits until every
            // listed cube is at least 3 units below the new container's TopEdge.
            if (bOpenTopEdge)
            {
                var delineTrans = cubeContain.transform.Find("TopEdge");
                Vector3 deadline = delineTrans.position;

                int nCubeOverLine = 0;
                foreach (var cube in cubeList)
                {
                    // Example: with TopEdge at y = -20, the flag stays set while any cube is above
                    // y = -23. The break stops at the first such cube, since one is enough to keep
                    // waiting.
                    if (cube.Prefab.transform.position.y > deadline.y - 3f)
                    {
                        nCubeOverLine++;
                        break;
                    }
                }

                if (nCubeOverLine == 0)
                {
                    bOpenTopEdge = false;
                    CloseContain();
                }
            }
            else if (gameState == GameState.Common)
            {
                // The dead line applies only in Common, so it is off during init, stage changes
                // and after game over.
                CheckDeadLine();
            }

            // Called every frame, but it writes at most once per 5 s.
            BallDatasResetAuto();
            ShowRedPacketDelay();
        }

        /// <summary>
        /// Dead line: a cube that has entered the container (BrickCube.isInContain) and rests above
        /// TopEdge for more than 3 s ends the game. EnterDeadLine holds when it came to rest there.
        /// </summary>
        void CheckDeadLine()
        {
            // Example: with TopEdge at y = 5, a cube whose Box is 2 high and centered at y = 5.8
            // has its bottom at 4.8, so it is marked as inside the container.
            float deadline = cubeContain.transform.Find("TopEdge").position.y;
            bool isOver = false;
            foreach (var cube in cubeList)
            {
                if (cube.Prefab.transform.position.y - cube.CubeInfo.Box.localScale.y / 2 <= deadline)
                {
                    // Nothing here clears isInContain, so a cube that later bounces above the line
                    // still counts as inside.
                    cube.CubeInfo.isInContain = true;
                }
                if (!cube.CubeInfo.isInContain || cube.Prefab.transform.position.y <= deadline || cube.Prefab.GetComponent<Rigidbody>().velocity.magnitude > 0.1f)
                {
                    // EnterDeadLine = 0 means no timer. Being outside the container, centered at
                    // or below the line, or moving faster than 0.1 each reset it.
                    cube.CubeInfo.EnterDeadLine = 0;
                }
                else if (cube.CubeInfo.EnterDeadLine == 0)
                {
                    // The first still frame above the line records the start time.
                    cube.CubeInfo.EnterDeadLine = Time.time;
                }
                else if (Time.time - cube.CubeInfo.EnterDeadLine > 3f)
                {
                    // Example: a timer started at t = 10 ends the game on the first check after t
                    // = 13.
                    isOver = true;
                }
            }
            if (isOver)
            {
                // All timers are cleared before GameOver, so after GameContinue no cube ends the
                // game at once from an old start time.
                foreach (var cube in cubeList)
                {
                    cube.CubeInfo.EnterDeadLine = 0;
                }
                GameOver();
            }
        }

        /// <summary>
        /// Finishes the container swap begun by PointUpgrade and GameStart. It reactivates the
        /// TopEdge that GameStart hid, shows the skin's closed box, and saves the layout against
        /// the new container. It then destroys the old container, creates a held cube, and allows
        /// table changes again after CubeLevelUpgrade blocked them.
        /// </summary>
        void CloseContain()
        {
            Singleton<BrickModel>.Instance.bCanChangeTable = true;
            cubeContain.transform.Find("TopEdge").gameObject.SetActive(true);
            Skin.transform.Find("BoxWithChannel").gameObject.SetActive(false);
            Skin.transform.Find("BoxWithoutChannel").gameObject.SetActive(true);
            BallDatasReset();
            Destroy(oldContain.gameObject);
            CreateReadyCube();
        }


        private bool IsPointerOffUI()
        {
            // Checks only the first touch's finger, the same touch Update reads.
            return !EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId);
        }


        void CubeListAdd(Cube cube)
        {
            cubeList.Add(cube);
        }

        void CubeListRemove(GameObject go)
        {
            // Destroys and unlists the first entry whose prefab is go. Returning right after
            // Remove stops the foreach from continuing over the changed list. If go is not listed,
            // nothing happens.
            foreach (var item in cubeList)
            {
                if (item.Prefab == go)
                {
                    Destroy(item.Prefab);
                    cubeList.Remove(item);
                    return;
                }
            }
        }

        public void BallDatasReset()
        {
            // Rebuilds the saved layout from scratch as 7 ints per cube: number; x; y relative to
            // the container's local y; z; and the three local Euler angles. Each value except the
            // number is multiplied by 100 and truncated.
            Singleton<BrickModel>.Instance.ResetBallData();
            List<int> ballDatas = new List<int>();
            foreach (var item in cubeList)
            {
                // Level-0 cubes and cubes at NumberMax are left out. Example: number 3 at (1.234,
                // 7.5, 0) with container y 0 writes 3, 123, 750, 0, then its angles.
                if (item.CubeInfo.level > 0 && item.CubeInfo.number < GamePoint.NumberMax)
                {
                    Vector3 pos = item.CubeInfo.transform.position;
                    ballDatas.Add(item.CubeInfo.number);
                    ballDatas.Add((int)(pos.x * 100));
                    ballDatas.Add((int)((pos.y - cubeContain.transform.localPosition.y) * 100));
                    ballDatas.Add((int)(pos.z * 100));

                    Vector3 rot = item.CubeInfo.transform.localEulerAngles;
                    ballDatas.Add((int)(rot.x * 100));
                    ballDatas.Add((int)(rot.y * 100));
                    ballDatas.Add((int)(rot.z * 100));
                }
            }
            // CreateRecordCube reads back this same 7-int layout.
            Singleton<BrickModel>.Instance.SaveBallData(ballDatas);
        }

        void BallDatasResetAuto()
        {
            if (Time.time - lastSaveTime > 5f)
            {
                BallDatasReset();
                lastSaveTime = Time.time;
            }
        }

        /// <summary>
        /// Sets the label for number n, which shows 2^n in short form, in the text that
        /// numberCamera renders. Numbers 1 and 2 are handled directly. Above them, (n - 2) / 10
        /// picks a suffix group and (n - 2) % 10 picks the head. Example: n = 3 gives group 0 and
        /// head 8, shown as "8"; n = 12 gives group 1 and head 4, shown as "4k".
        /// </summary>
        void SetCameraNumber(int number)
        {
            string strResult;
            if (number == 1)
            {
                strResult = "2";
            }
            else if (number == 2)
            {
                strResult = "4";
            }
            else
            {
                int type = (number - 2) / 10;
                int level = (number - 2) % 10;
                string strHead = "";
                string strNext = "";
                switch (level)
                {
                    case 0:
                        strHead = "4";
                        break;
                    case 1:
                        strHead = "8";
                        break;
                    case 2:
                        strHead = "16";
                        break;
                    case 3:
                        strHead = "32";
                        break;
                    case 4:
                        strHead = "64";
                        break;
                    case 5:
                        strHead = "128";
                        break;
                    case 6:
                        strHead = "256";
                        break;
                    case 7:
                        strHead = "512";
                        break;
                    case 8:
                        strHead = "1024";
                        // Heads 1024 and 2048 roll into the next group once n is past 10 or 11.
                        // Example: n = 20 gives remainder 8, so the head becomes 1 and the group
                        // 2, shown as "1m"; n = 10 stays "1024".
                        if (number > 10)
                        {
                            strHead = "1";
                            type += 1;
                        }
                        break;
                    case 9:
                        strHead = "2048";
                        if(number > 11)
                        {
                            strHead = "2";
                            type += 1;
                        }
                        break;
                }

                if (type <= 6)
                {
                    switch (type)
                    {
                        case 0:
                            strNext = "";
                            break;
                        case 1:
                            strNext = "k";
                            break;
                        case 2:
                            strNext = "m";
                            break;
                        case 3:
                            strNext = "g";
                            break;
                        case 4:
                            strNext = "t";
                            break;
                        case 5:
                            strNext = "p";
                            break;
                        case 6:
                            strNext = "e";
                            break;
                    }
                }
                else
                {
                    // Beyond group 6 the letter comes from this table at (type - 6) modulo its 20
                    // letters, so group 7 takes index 1 and group 26 wraps to index 0.
                    string suffixLetters = "siondulcqajbfhrvxwzy";
                    int index = (type - 6) % suffixLetters.Length;
                    strNext = suffixLetters[index] + "";
                }
                strResult = strHead + strNext;
            }

            Debug.Log("numberString=" + strResult);

            // numberCamera captures this text at the next end-of-frame wait in GetNumberTexture.
            textMeshPro.SetText(strResult);
        }

        /// <summary>
        /// Pairs a cube prefab with its BrickCube component. The level and number arguments are not
        /// stored; a cube's values come from a later SetCube call. As a struct, List.Remove matches
        /// it by comparing both fields.
        /// </summary>
        public struct Cube
        {
            public GameObject Prefab;
            public BrickCube CubeInfo;

            public Cube(GameObject prefab, int level, int number)
            {
                Prefab = prefab;
                CubeInfo = Prefab.GetComponent<BrickCube>();
            }
        }

        /// <summary>
        /// Stage limits derived from the stage level. Stages 1–4 use NumberMin 0, NumberMax level +
        /// 7 and drop levels 1–4. From stage 5 the window slides: NumberMin is level - 4, NumberMax
        /// level + 7, drop levels 1–5. Example: stage 1 gives 0, 8, 4; stage 6 gives 2, 13, 5.
        /// Across the manager a cube's level is its number minus NumberMin.
        /// </summary>
        public struct Point
        {
            public int NumberMin;
            public int NumberMax;
            public int Level;
            public int DropCount;

            public Point(int level)
            {
                Level = level;
                if (Level < 5)
                {
                    NumberMin = 0;
                    NumberMax = level + 7;
                    DropCount = 4;
                }
                else
                {
                    NumberMin = level - 4;
                    NumberMax = level + 7;
                    DropCount = 5;
                }
            }
        }

        IEnumerator GameInit()
        {
            // Textures for the stage's number range are rendered before any cube's SetCube reads
            // them. Only then are the container and the saved cubes built.
            yield return StartCoroutine(GetNumberTexture());
            yield return new WaitForEndOfFrame();

            GameStart();
            CreateRecordCube();
            // The held cube appears 1 s later, and only after that can Update get past its
            // isInitFinished guard.
            yield return new WaitForSeconds(1);
            CreateReadyCube();
            gameState = GameState.Common;
            isInitFinished = true;
        }

        /// <summary>
        /// Renders each number from NumberMin + 1 to NumberMax + 1. SetCameraNumber sets the label,
        /// the end-of-frame wait lets numberCamera draw into its target texture, and ReadPixels
        /// copies the active RenderTexture. There is one frame per number, so stage 1's nine
        /// numbers take nine frames.
        /// </summary>
        IEnumerator GetNumberTexture(bool isReady = false, IEnumerator callback = null)
        {
            for (int i = GamePoint.NumberMin + 1; i <= GamePoint.NumberMax + 1; i++)
            {
                SetCameraNumber(i);
                yield return new WaitForEndOfFrame();
                int width = numberCamera.targetTexture.width;
                int height = numberCamera.targetTexture.height;
                Texture2D t2d = new Texture2D(width, height, TextureFormat.RGB24, false);
                RenderTexture.active = numberCamera.targetTexture;
                t2d.ReadPixels(new Rect(0, 0, width, height), 0, 0);
                t2d.Apply();
                // The slot is i - NumberMin - 1, the index BrickCube.SetCube reads for number i.
                // Example: stage 1 has NumberMin 0 and NumberMax 8, so i runs 1..9 into slots 0..8.
                NumberTexture2Ds[i - GamePoint.NumberMin - 1] = t2d;
            }

            // With isReady, the held cube is rebuilt so it shows the newly rendered textures.
            if (isReady)
            {
                if (readyCube != null)
                {
                    Destroy(readyCube.Value.Prefab);
                    readyCube = null;
                }
                CreateReadyCube();
            }

            yield return new WaitForEndOfFrame();
            // The optional follow-up coroutine starts one frame after the last texture.
            if (callback != null)
            {
                StartCoroutine(callback);
            }
        }

        void MouseFollow()
        {
            //获取按下时屏前的x值
            if (readyCube != null)
            {
                //将那个x值转成世界的x值，并判断是否在左右界限内。
                var x = Camera.main.ScreenToWorldPoint(touchPosition).x;
                var cubeLevel = readyCube.Value.Prefab.transform.GetComponent<BrickCube>().level;
                // Higher levels get a narrower range. Example: level 1 allows |x| ≤ 4.3; level 5
                // allows 4.3 - 4 × 0.085 = 3.96.
                var dragLimit = 4.3f - (cubeLevel - 1) * 0.085f;

                x = x > dragLimit ? dragLimit : x;
                x = x < -dragLimit ? -dragLimit : x;
                //让暂设的方块的x等于世界的x值
                readyCube.Value.Prefab.transform.position = new Vector3(x, readyCube.Value.Prefab.transform.position.y, readyCube.Value.Prefab.transform.position.z);
                // The guide line takes the same x so it stays under the cube.
                cubeContain.transform.Find("Line").localPosition = new Vector3(x, cubeContain.transform.Find("Line").localPosition.y, cubeContain.transform.Find("Line").localPosition.z);
            }
        }

        IEnumerator CreateRecordCubeDelay()
        {
            yield return new WaitForSeconds(1);
            CreateRecordCube();
            CreateReadyCube();
        }

        void CreateRecordCube()
        {
            // Label 2 of the guide is shown to first-time players, label 1 to everyone else.
            int labelID = 1;
            if (Singleton<BrickModel>.Instance.First)
            {
                labelID = 2;
            }
            Singleton<BrickSignalManager>.Instance.ViewSignalManager.BallSetPanelBeginnerGuidSignal.Dispatch(true, labelID);

            if (Singleton<BrickModel>.Instance.BallDatas != null)
            {
                // Reads BallDatas in 7-int records, the layout BallDatasReset writes, so the list
                // length must be a multiple of 7.
                for (int i = 0; i < Singleton<BrickModel>.Instance.BallDatas.Count; i += 4 + 3)
                {
                    // Reading stops once the index passes 100, so at most 15 records (starting at
                    // 0, 7, …, 98) are restored.
                    if (i > 100)
                    {
                        break;
                    }

                    var number = Singleton<BrickModel>.Instance.BallDatas[i];
                    var posx = Singleton<BrickModel>.Instance.BallDatas[i + 1] / 100f;
                    var posy = Singleton<BrickModel>.Instance.BallDatas[i + 2] / 100f;
                    var posz = Singleton<BrickModel>.Instance.BallDatas[i + 3] / 100f;
                    var rotx = Singleton<BrickModel>.Instance.BallDatas[i + 4] / 100f;
                    var roty = Singleton<BrickModel>.Instance.BallDatas[i + 5] / 100f;
                    var rotz = Singleton<BrickModel>.Instance.BallDatas[i + 6] / 100f;

                    // Records at or above the stage maximum, or with a y of -100 or less, are
                    // skipped.
                    if (number >= GamePoint.NumberMax || posy <= -100)
                    {
                        continue;
                    }

                    RInstancePrefabLoader.Load(PathUtils.BrickCubeResourcePath, true, transform, (ok, go) => {
                        if (ok)
                        {
                            Cube cube = new Cube((GameObject)go, 1, 2);
                            cube.Prefab.transform.parent = transform;
                            cube.Prefab.transform.localPosition = new Vector3(posx, posy, posz);
                            cube.Prefab.transform.localEulerAngles = new Vector3(rotx, roty, rotz);

                            // Example: number 5 on stage 6 (NumberMin 2) is restored as level 3,
                            // then released to physics and listed.
                            int level = number - GamePoint.NumberMin;
                            cube.Prefab.transform.GetComponent<BrickCube>().SetCube(this, level, number, GamePoint.NumberMin, true);
                            cube.Prefab.GetComponent<BrickCube>().freedom = true;
                            cube.Prefab.GetComponent<Rigidbody>().isKinematic = false;
                            CubeListAdd(cube);
                        }
                    });
                }
            }
        }

        void CreateReadyCube()
        {
            // Does nothing while a cube is held, so repeated calls create only one.
            if (readyCube == null)
            {
                RInstancePrefabLoader.Load(PathUtils.BrickCubeResourcePath, true, transform, (ok, go) => {
                    if (ok)
                    {
                        readyCube = new Cube((GameObject)go, 1, 2);
                        readyCube.Value.Prefab.transform.parent = transform;
                        readyCube.Value.Prefab.transform.localPosition = cubeContain.transform.position + new Vector3(0, 6, 0);
                        // The new cube sits kinematic 6 units above the container with its
                        // colliders switched off, so it neither falls nor merges until
                        // EnableReadyCube.
                        readyCube.Value.Prefab.GetComponent<Rigidbody>().isKinematic = true;
                        readyCube.Value.Prefab.GetComponent<BrickCube>().freedom = false;
                        readyCube.Value.Prefab.transform.eulerAngles = new Vector3(0, 0, 0);

                        // Random.Range's integer upper bound is exclusive, so the level is
                        // 1..DropCount and the number is NumberMin + level. Example: stage 5 has
                        // NumberMin 1 and DropCount 5, giving numbers 2–6. First-time players
                        // always get level 1.
                        int level = UnityEngine.Random.Range(1, GamePoint.DropCount + 1);
                        bool isFirst = Singleton<BrickModel>.Instance.First;
                        if (isFirst)
                        {
                            level = 1;
                        }
                        readyCube.Value.Prefab.transform.GetComponent<BrickCube>().SetCube(this, level, GamePoint.NumberMin + level, GamePoint.NumberMin, false);
                        SetActiveCube(readyCube.Value.Prefab.transform, false);

                        // A pending red-packet request converts this cube unless the player is
                        // new. The flag stays set until that cube is dropped.
                        if (!isFirst && nextIsRedPacketCube)
                        {
                            readyCube.Value.Prefab.transform.GetComponent<BrickCube>().SetRedPacketCube(this);
                        }
                    }
                });
            }
        }

        public void setIsPause(bool pause)
        {
            isPause = pause;
        }

        public void ChangeHammerCube()
        {
            // No effect while no cube is held.
            if (readyCube == null) return;

            readyCube.Value.Prefab.transform.GetComponent<BrickCube>().SetHammerCube(this);
        }

        public void ChangColorfullCube()
        {
            // No effect while no cube is held.
            if (readyCube == null) return;

            readyCube.Value.Prefab.transform.GetComponent<BrickCube>().SetColorFullCube(this);
        }

        public IEnumerator EnableReadyCube()
        {
            //如果暂设砖块存在
            if (readyCube != null)
            {
                //将真实掉落开始
                readyCube.Value.Prefab.GetComponent<BrickCube>().freedom = true;
                // Clearing isKinematic hands the cube to physics, and the small downward force
                // starts the fall.
                readyCube.Value.Prefab.GetComponent<Rigidbody>().isKinematic = false;
                readyCube.Value.Prefab.GetComponent<Rigidbody>().AddForce(new Vector3(0, -4, 0));
                // Hammer cubes get a far larger push and run DestoryHammer. They are never added
                // to cubeList, so they take no part in the dead line, saving or stage changes.
                if (readyCube.Value.Prefab.transform.GetComponent<BrickCube>().isHammer)
                {
                    readyCube.Value.Prefab.GetComponent<Rigidbody>().AddForce(new Vector3(0, -100, 0), ForceMode.Force);
					StartCoroutine(readyCube.Value.Prefab.transform.GetComponent<BrickCube>().DestoryHammer());
                }
                else
                {
                    //将新砖块放置到存放表中
                    CubeListAdd(readyCube.Value);
                }
                // Colliders come on only now, so the cube can merge only after it is dropped.
                SetActiveCube(readyCube.Value.Prefab.transform, true);
                readyCube.Value.Prefab.transform.Find("Box").GetComponent<TrailRenderer>().enabled = true;
                // The pending red-packet request is used up once its cube is dropped.
                if (readyCube.Value.Prefab.GetComponent<BrickCube>().isRedPacketCube)
                {
                    nextIsRedPacketCube = false;
                }
                BallDatasResetAuto();
                //清空现在的砖块为下一次下砖做准备
                readyCube = null;
                // readyCube is cleared before this wait, so a touch during these 0.2 s finds no
                // cube and cannot start a press.
                yield return new WaitForSeconds(0.2f);
                // The first-time flag ends after the first drop, which then allows random levels
                // and red-packet cubes.
                if (Singleton<BrickModel>.Instance.First)
                {
                    Singleton<BrickModel>.Instance.SetNotFirst();
                }
                //制造下一个砖块
                CreateReadyCube();
            }
        }

        public void CubeTogether(Transform cube1, Transform cube2)
        {
            // Both cubes must be free and below the stage maximum. Clearing freedom on both at
            // once keeps either from joining another pair while this merge runs.
            if ((cube1.GetComponent<BrickCube>().freedom == true &&
                cube2.GetComponent<BrickCube>().freedom == true) &&
                cube1.GetComponent<BrickCube>().number < GamePoint.NumberMax &&
                cube2.GetComponent<BrickCube>().number < GamePoint.NumberMax)
            {
                cube1.GetComponent<BrickCube>().freedom = false;
                cube2.GetComponent<BrickCube>().freedom = false;
                Transform deleteCube, upgradeCube;
                bool isRedPacket = false;
                if (cube1.GetComponent<BrickCube>().isRedPacketCube || cube2.GetComponent<BrickCube>().isRedPacketCube)
                    isRedPacket = true;
                // A red-packet or colorful cube copies its partner's number and is the one
                // removed, so the partner goes up one level. cube1 is checked first when both are
                // special.
                if (cube1.GetComponent<BrickCube>().isRedPacketCube || cube1.GetComponent<BrickCube>().isColorfull)
                {
                    cube1.GetComponent<BrickCube>().number = cube2.GetComponent<BrickCube>().number;
                    upgradeCube = cube2;
                    deleteCube = cube1;
                }
                else if (cube2.GetComponent<BrickCube>().isRedPacketCube || cube2.GetComponent<BrickCube>().isColorfull)
                {
                    cube2.GetComponent<BrickCube>().number = cube1.GetComponent<BrickCube>().number;
                    upgradeCube = cube1;
                    deleteCube = cube2;
                }
                else
                {
                    // Between plain cubes, the higher one moves into the lower one, which is
                    // upgraded.
                    if (cube1.position.y > cube2.position.y)
                    {
                        upgradeCube = cube2;
                        deleteCube = cube1;
                    }
                    else
                    {
                        upgradeCube = cube1;
                        deleteCube = cube2;
                    }
                }
                CubeDestroy(deleteCube, upgradeCube, isRedPacket);
            }
        }


        public IEnumerator CubeLevelUpgrade(Transform cubeTransform)
        {
            yield return new WaitForSeconds(0.2f);
            int numberBefore = 0;
            int number = 0;
            if (cubeTransform != null)
            {
                var brickCube = cubeTransform.GetComponent<BrickCube>();
                // Restarts this cube's dead-line timer at the merge time; CheckDeadLine resets it
                // if the cube is not resting above the line.
                brickCube.EnterDeadLine = Time.time;
                // During the growth animation the cube is frozen and its collider is off, so it
                // neither moves nor merges.
                cubeTransform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                cubeTransform.Find("Box").localScale = cubeTransform.Find("Box").localScale * 1.1f;
                cubeTransform.GetComponent<Collider>().enabled = false;
                if (cubeTransform.GetComponent<BrickCube>().isColorfull)
                    cubeTransform.GetComponent<BrickCube>().isColorfull = false;
                if (cubeTransform.GetComponent<BrickCube>().isRedPacketCube)
                    cubeTransform.GetComponent<BrickCube>().isRedPacketCube = false;
                // Example: a level 3 cube on stage 1 becomes level 4, number 4; on stage 6 it
                // becomes level 4, number 6.
                numberBefore = cubeTransform.GetComponent<BrickCube>().level + 1;
                number = GamePoint.NumberMin + numberBefore;
                cubeTransform.GetComponent<BrickCube>().SetCube(this, numberBefore, number, GamePoint.NumberMin, false);
                var rotate = cubeTransform.eulerAngles;
                cubeTransform.DORotate(new Vector3(0, rotate.y + 360, 0), 0.2f, RotateMode.LocalAxisAdd);
                cubeTransform.DOScale(cubeTransform.localScale * 1.3f, 0.15f).SetEase(Ease.InSine);
                cubeTransform.DOScale(cubeTransform.localScale * 1f, 0.15f).SetEase(Ease.InSine).SetDelay(0.15f); ;
            }

            yield return new WaitForSeconds(0.2f);
            if (cubeTransform != null)
            {
                var brickCube = cubeTransform.GetComponent<BrickCube>();
                ManagerMediator.AudioManager.PlayAudio(AudioId.BrickTogethere, true);
                if (ManagerMediator.GameRecord.System.IsShakeEffectOn)
                    AllSDKManager.Vibrate();

                // Score (number - 2) and progress are recorded only while the game is not over.
                if (!bGameOver)
                {
                    Singleton<BrickModel>.Instance.SaveScore(brickCube.number - 2);
                    localProgress = localProgress + 1;
                    SavePrgress();
                }

                if (cubeTransform == null)
                {
                    //重大bug
                    Time.timeScale = 0;
                }

                cubeTransform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

                // Merges that finish within 0.5 s of each other build a combo. The count restarts
                // at 1, so the second quick merge shows x2 and the third dispatches the combo gold
                // signal. The previous display coroutine is stopped first so only one runs.
                if (Time.time - lastComboTime < 0.5f)
                {
                    lastComboCount++;
                    if (cubeCombo != null) StopCoroutine(cubeCombo);
                    cubeCombo = CubeCombo(lastComboCount);
                    StartCoroutine(cubeCombo);
                    if (lastComboCount == 3)
                    {
                        Singleton<BrickSignalManager>.Instance.ViewSignalManager.CommboGoldSignal.Dispatch();
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Delete4, true);
                    }
                }
                else
                {
                    lastComboCount = 1;
                }
                lastComboTime = Time.time;

                //判断是否升级
                if (number == GamePoint.NumberMax && !isPause)
                {
                    Singleton<BrickModel>.Instance.bCanChangeTable = false;
                    if (Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.BrickTable))
                    {
                        (Singleton<UIModel>.Instance.GetActiveUI(UIDefine.Name.BrickTable) as BrickTableUIView).BackEvent();
                    }
                    StartCoroutine(PointUpgrade(cubeTransform));
                }
                else
                {
                    cubeTransform.GetComponent<Collider>().enabled = true;
                    cubeTransform.GetComponent<Rigidbody>().isKinematic = false;
                    cubeTransform.GetComponent<BrickCube>().freedom = true;
                }
            }
            yield break;
        }

        public IEnumerator CubeCombo(int lastComboCount)
        {
            // Colors are indexed by the combo count, and counts of 10 or more use index 9.
            Color[] colors = new Color[]
            {
                new Color(1, 1, 1, 0f), new Color(1f, 0.72f, 0.04f), new Color(0.52f, 0.84f, 0.12f), new Color(0.02f, 0.87f, 0.99f), new Color(0.37f, 0.54f, 0.97f), new Color(0.74f, 0.45f, 1f), new Color(1f, 0.33f, 0.66f), new Color(0.02f, 0.97f, 0.58f), new Color(1f, 1f, 0.08f), new Color(1f, 0.44f, 0.03f)
            };

            Transform CubeCombo = cubeContain.transform.Find("CubeCombo");
            CubeCombo.gameObject.SetActive(true);
            CubeCombo.Find("Text").GetComponent<TextMeshPro>().text = "连击x" + lastComboCount;
            CubeCombo.Find("Text").GetComponent<TextMeshPro>().color = lastComboCount < 10 ? colors[lastComboCount] : colors[9];
            CubeCombo.localScale = Vector3.one;
            CubeCombo.DOScale(Vector3.one * 1.3f, 0.2f);
            CubeCombo.DOScale(Vector3.one, 0.2f).SetDelay(0.2f);
            // The label pops for 0.2 s, settles for 0.2 s, then hides.
            yield return new WaitForSeconds(0.4f);
            CubeCombo.gameObject.SetActive(false);
        }

        public IEnumerator PointUpgrade(Transform cubeTransform)
        {
            // Pausing stops input and prevents further stage changes. bOpenTopEdge replaces the
            // dead-line check until the cubes settle in the new container.
            gameState = GameState.PointUpgrade;
            bOpenTopEdge = true;
            setIsPause(true);
            // The finished cube is unlisted but kept alive, because CubeUnlock still animates it.
            CubeDesyroy(cubeTransform.gameObject, false);
            GamePoint = new Point(GamePoint.Level + 1);
            //删除过时的方块
            if (GamePoint.Level > 4)
            {
                // From stage 5, cubes whose number is at or below the new NumberMin are destroyed.
                // Example: moving to stage 6 (NumberMin 2) removes numbers 1 and 2. Going backward
                // keeps the indices valid while removing.
                for (int i = cubeList.Count - 1; i >= 0; i--)
                {
                    Cube cube = cubeList[i];
                    if (cube.CubeInfo.number < GamePoint.NumberMin + 1)
                    {
                        Destroy(cube.Prefab);
                        cubeList.Remove(cube);
                    }
                }
            }

            // The trimmed layout and the new stage are saved before the textures are rebuilt.
            BallDatasReset();
            Singleton<BrickModel>.Instance.SaveStage(GamePoint.Level);
            // Textures must match the new range before the remaining cubes are relabelled with
            // level = number - NumberMin.
            yield return StartCoroutine(GetNumberTexture());
            //调整已有的方块
            for (int i = cubeList.Count - 1; i >= 0; i--)
            {
                Cube cube = cubeList[i];
                var numberBefore = cube.CubeInfo.number - GamePoint.NumberMin;
                cube.CubeInfo.SetCube(this, numberBefore, cube.CubeInfo.number, GamePoint.NumberMin, true);
            }
            //插入新方块
            cubeContain.transform.Find("Door").GetComponent<Animation>().Play("Down");
            CubeUnlock(cubeTransform);

            // After the 2.5 s unlock animation every listed cube is given an upward speed of 20.
            // Then the door opens and GameStart builds the next container, whose camera move ends
            // the pause.
            yield return new WaitForSeconds(2.5f);
            if (cubeList.Count > 0)
            {
                foreach (var cube in cubeList)
                {
                    cube.Prefab.GetComponent<Rigidbody>().velocity = Vector3.up * 20;
                }
                yield return new WaitForSeconds(0.6f);
            }
            cubeContain.transform.Find("Door").GetComponent<Animation>().Play("Unlock");
            GameStart();
            //升级完成
            gameState = GameState.Common;
            // SavePrgress is ignored outside Common, so merges counted during the stage change
            // stay in localProgress and are written here.
            SavePrgress();
        }

        void SavePrgress()
        {
            // Outside Common, merges keep accumulating in localProgress instead of being written.
            if (gameState != GameState.Common)
            {
                return;
            }
            // Adds the merges counted since the last write to the stored progress, then clears the
            // local count.
            Singleton<BrickModel>.Instance.SavePrgress(Singleton<BrickModel>.Instance.Progress + localProgress);
            localProgress = 0;
        }

        public void CubeTogetherEffect(Vector3 position, Color color, bool isRedPacket)
        {
            // The red-packet burst uses its own prefab and sits at z - 3 instead of z + 3. Either
            // burst is destroyed after 2 s.
            string boomName = isRedPacket ? "RedPacketTogether" : "CubeTogether";
            float zpos = isRedPacket ? -3f : 3f;
            RInstancePrefabLoader.Load(PathUtils.BrickPrefabResourcePath + boomName, true, transform, (ok, go) => {
                if (ok)
                {
                    var effect = (GameObject)go;
                    effect.transform.position = position + new Vector3(0, 0, zpos);
                    var main = effect.transform.GetComponent<ParticleSystem>().main;
                    main.startColor = color;
                    Destroy(effect, 2);
                    if (isRedPacket)
                    {
                        // Started by name, so ShowRedPacket must keep this exact name.
                        StartCoroutine("ShowRedPacket");
                    }
                }
            });
        }

        public IEnumerator ShowRedPacket()
        {
            //缓冲一帧的时间，防止出现升级界面和红包界面上升至顶端卡住的问题
            yield return new WaitForSeconds(0.5f);
            // Only raises a flag; ShowRedPacketDelay acts on it during the next Update.
            isShowRedPacket = true;
        }

        public void ShowRedPacketDelay()
        {
            // The flag is cleared whether or not the game is over, so a red packet earned at game
            // over is dropped.
            if (isShowRedPacket)
            {
                if (!bGameOver)
                {
                    // The BrickRestart, BrickGeXingHua and BrickSetting panels are closed first if
                    // they are open.
                    List<UIDefine.Name> closeUIName = new List<UIDefine.Name>();
                    closeUIName.Add(UIDefine.Name.BrickRestart);
                    closeUIName.Add(UIDefine.Name.BrickGeXingHua);
                    closeUIName.Add(UIDefine.Name.BrickSetting);
                    foreach (var item in closeUIName)
                    {
                        if (Singleton<UIModel>.Instance.IsUIActive(item))
                        {
                            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(item);
                        }
                    }
                    // While the level-up panel is open, the red packet is queued through
                    // AddActionToList instead of shown now.
                    if (Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.BrickLevelUp))
                    {
                        Singleton<BrickModel>.Instance.AddActionToList(() => {
                            Singleton<BrickModel>.Instance.StopCheckRedPackage();
                            Singleton<BrickModel>.Instance.BoomShowRedPacket();
                        });
                    }
                    else
                    {
                        Singleton<BrickModel>.Instance.StopCheckRedPackage();
                        Singleton<BrickModel>.Instance.BoomShowRedPacket();
                    }
                }
                isShowRedPacket = false;
            }
        }

        public void CubeRedPacketEffect(Vector3 position, Color color)
        {
            // Plays the same burst as a red-packet merge but never triggers ShowRedPacket.
            RInstancePrefabLoader.Load(PathUtils.BrickPrefabResourcePath + "RedPacketTogether", true, transform, (ok, go) => {
                if (ok)
                {
                    var effect = (GameObject)go;
                    effect.transform.position = position + new Vector3(0, 0, -3);
                    var main = effect.transform.GetComponent<ParticleSystem>().main;
                    main.startColor = color;
                    Destroy(effect, 2);
                }
            });
        }

        public void RemoveRedPacketEffect()
        {
            if (readyCube == null)
                return;
            bool isRedPacketCube = readyCube.Value.Prefab.GetComponent<BrickCube>().isRedPacketCube;
            // Acts only when the held cube is flagged and still has the RedPacketCube(Clone)
            // child; it then hides the marker and cancels the pending request.
            if (isRedPacketCube && readyCube.Value.Prefab.transform.Find("RedPacketCube(Clone)"))
            {
                readyCube.Value.Prefab.transform.Find("RedPacketCube(Clone)").gameObject.SetActive(false);
                readyCube.Value.Prefab.GetComponent<BrickCube>().isRedPacketCube = false;
                nextIsRedPacketCube = false;
            }

        }

        public void CreateRedPacketCube()
        {
            // Only records the request; CreateReadyCube applies it to the next held cube.
            nextIsRedPacketCube = true;
        }

        public void CubeDesyroy(GameObject cube, bool destroy = true)
        {
            // Removes the first entry holding this GameObject, searching from the end. With
            // destroy false the object stays alive; PointUpgrade uses this for the cube CubeUnlock
            // still animates.
            for (int i = cubeList.Count - 1; i >= 0; i--)
            {
                if (cubeList[i].Prefab == cube)
                {
                    if (destroy)
                        Destroy(cubeList[i].Prefab);
                    cubeList.Remove(cubeList[i]);
                    return;
                }
            }
        }

        /// <summary>
        /// 将可消除的两个对象消掉
        /// </summary>
        /// <param name="destroyCube"></param>
        /// <param name="upgradeCube"></param>
        public void CubeDestroy(Transform destroyCube, Transform upgradeCube, bool isRedPacket = false)
        {
            // The removed cube's colliders go off and both cubes become kinematic, so physics
            // cannot disturb the 0.2 s slide.
            SetActiveCube(destroyCube, false);
            destroyCube.GetComponent<Rigidbody>().isKinematic = true;
            upgradeCube.GetComponent<Rigidbody>().isKinematic = true;
            // When the slide ends, the removed cube is destroyed and unlisted, the survivor
            // upgrades, and the burst plays at its position.
            TweenBase.DoPositionActing(destroyCube.gameObject, destroyCube.position, upgradeCube.position, 0.2f, Ease.OutQuint, 0, () => {
                CubeListRemove(destroyCube.gameObject);
                StartCoroutine(CubeLevelUpgrade(upgradeCube));
                CubeTogetherEffect(upgradeCube.position, upgradeCube.GetComponent<BrickCube>().color, isRedPacket);
                    }, null);
        }


        public void CubeUnlock(Transform upgradeCube)
        {
            // The finished cube loses its colliders and physics, its Box grows to 1.6 over 1 s,
            // and its trail's start and end widths follow the Box's x scale.
            SetActiveCube(upgradeCube, false);
            upgradeCube.GetComponent<Rigidbody>().isKinematic = true;
            upgradeCube.Find("Box").DOScale((Vector3.one * 1.6f), 1f);
            DOTween.To(() => upgradeCube.Find("Box").localScale.x, 
                value => upgradeCube.Find("Box").GetComponent<TrailRenderer>().startWidth = value,
                1.6f, 1f);
            DOTween.To(() => upgradeCube.Find("Box").localScale.x, 
                value => upgradeCube.Find("Box").GetComponent<TrailRenderer>().endWidth = value,
                1.6f, 1f);
            lockedCube.Prefab.transform.Find("LockedCube(Clone)").gameObject.SetActive(false);
            // The lockedCube field is read when this 1 s move completes, which is before GameStart
            // replaces it after PointUpgrade's 2.5 s wait.
            upgradeCube.DOMove(lockedCube.Prefab.transform.position, 1f).OnComplete(() =>
            {
                // On arrival, lockedCube shows the new stage's NumberMax at level 4. It moves 6 up
                // and 10 back along z while scaling to 1.5, regains colliders and physics, and is
                // destroyed 5 s later; the finished cube is destroyed at once.
                lockedCube.Prefab.transform.GetComponent<BrickCube>().SetCube(this, 4, GamePoint.NumberMax, GamePoint.NumberMin, true);
                lockedCube.Prefab.transform.DOMove(lockedCube.Prefab.transform.position + new Vector3(0, 6, -10), 1f).OnComplete(() =>
                {
                    SetActiveCube(lockedCube.Prefab.transform, true);
                    lockedCube.Prefab.GetComponent<Rigidbody>().isKinematic = false;
                });
                lockedCube.Prefab.transform.DOScale((Vector3.one * 1.5f), 1f);
                Destroy(upgradeCube.gameObject);
                Destroy(lockedCube.Prefab, 5);
                lockedCube.Prefab.transform.GetComponent<BrickCube>().CubeRotateFrame(180);
                ManagerMediator.AudioManager.PlayAudio(AudioId.Delete2, true);
                
                RInstancePrefabLoader.Load(PathUtils.BrickPrefabResourcePath + "CubePointUpgrade", true, lockedCube.Prefab.transform, (ok, go) => {
                });
            });
        }

        public void SetActiveCube(Transform cube, bool value)
        {
            foreach (var item in cube.GetComponentsInChildren<Collider>(true))
            {
                item.enabled = value;
            }
        }

        public void AddNewSkin(int skinId, Action<bool, object> callback)
        {
            RInstancePrefabLoader.Load(PathUtils.CombinePath(PathUtils.BrickSkinResourceBasePath, "skin" + skinId), true, transform, callback);
            cubeContain.transform.Find("Door/DoorLeft/Object001").GetComponent<MeshRenderer>().material.color = doorColors[skinId];
            cubeContain.transform.Find("Door/DoorRight/Object001").GetComponent<MeshRenderer>().material.color = doorColors[skinId];
        }

        public void ChangeSkin(int skinId)
        {
            AddNewSkin(skinId, (ok, obj) => {
                if (ok)
                {
                    var oldSkin = Skin;
                    Skin = (GameObject)obj;
                    Skin.transform.parent = oldSkin.transform.parent;
                    Skin.transform.localPosition = oldSkin.transform.localPosition;
                    Skin.transform.Find("BoxWithChannel").gameObject.SetActive(false);
                    Skin.transform.Find("BoxWithoutChannel").gameObject.SetActive(true);
                    if (oldSkin != null)
                        Destroy(oldSkin);
                }
            });
        }

        void GameStart()
        {
            // Each call loads a container. Its fields are assigned only inside loader callbacks,
            // so a failed load leaves the previous values.
            RInstancePrefabLoader.Load(PathUtils.BrickContainResourcePath, true, transform, (ok1, go1) => {
                if (ok1)
                {
                    var contain = (GameObject)go1;
                    contain.transform.Find("Line").gameObject.SetActive(false);
                    // The first call places the container at the origin and shows the skin's
                    // closed box.
                    if (cubeContain == null)
                    {
                        contain.transform.position = Vector3.zero;
                        cubeContain = contain;
                        cubeContain.transform.Find("CubeCombo").gameObject.SetActive(false);
                        
                        RInstancePrefabLoader.Load(PathUtils.BrickCubeResourcePath, true, transform, (ok, go) => {
                            if (ok)
                            {
                                lockedCube = new Cube((GameObject)go, 1, 2);
                                lockedCube.Prefab.transform.parent = transform;
                                // lockedCube sits 8.75 below and 3 along z from the container. It
                                // is kinematic, unmerged and without colliders, and shows
                                // NumberMax at level 4 until CubeUnlock releases it.
                                lockedCube.Prefab.transform.localPosition = contain.transform.position + new Vector3(0, -8.75f, 3);
                                lockedCube.Prefab.transform.eulerAngles = new Vector3(0, 0, 0);
                                lockedCube.Prefab.GetComponent<Rigidbody>().isKinematic = true;
                                lockedCube.Prefab.GetComponent<BrickCube>().freedom = false;
                                lockedCube.Prefab.transform.GetComponent<BrickCube>().SetCube(this, 4, GamePoint.NumberMax, GamePoint.NumberMin, true);
                                SetActiveCube(lockedCube.Prefab.transform, false);

                                RInstancePrefabLoader.Load(PathUtils.BrickPrefabResourcePath + "LockedCube", true, lockedCube.Prefab.transform, (ok2, go2) => {
                                });
                            }
                        });

                        AddNewSkin(Singleton<BrickModel>.Instance.SelectTable, (ok, obj) => {
                            if (ok)
                            {
                                Skin = (GameObject)obj;
                                Skin.transform.parent = contain.transform;
                                Skin.transform.localPosition = new Vector3(0, 0, 0);
                                Skin.transform.Find("BoxWithChannel").gameObject.SetActive(false);
                                Skin.transform.Find("BoxWithoutChannel").gameObject.SetActive(true);
                            }
                        });
                    }
                    else
                    {
                        // Later calls come from PointUpgrade. The current container is kept in
                        // oldContain for CloseContain, and the new one is stacked 25.6 below. Its
                        // TopEdge is hidden while cubes arrive, and its skin shows the open box.
                        oldContain = cubeContain;
                        cubeContain = contain;
                        cubeContain.transform.position = oldContain.transform.position + new Vector3(0, -25.6f, 0);
                        cubeContain.transform.Find("TopEdge").gameObject.SetActive(false);
                        cubeContain.transform.Find("CubeCombo").gameObject.SetActive(false);
                               
                        RInstancePrefabLoader.Load(PathUtils.BrickCubeResourcePath, true, transform, (ok, go) => {
                            if (ok)
                            {
                                lockedCube = new Cube((GameObject)go, 1, 2);
                                lockedCube.Prefab.transform.parent = transform;
                                lockedCube.Prefab.transform.localPosition = cubeContain.transform.position + new Vector3(0, -8.75f, 3);
                                lockedCube.Prefab.transform.eulerAngles = new Vector3(0, 0, 0);
                                lockedCube.Prefab.GetComponent<Rigidbody>().isKinematic = true;
                                lockedCube.Prefab.GetComponent<BrickCube>().freedom = false;
                                lockedCube.Prefab.transform.GetComponent<BrickCube>().SetCube(this, 4, GamePoint.NumberMax, GamePoint.NumberMin, true);
                                SetActiveCube(lockedCube.Prefab.transform, false);

                                RInstancePrefabLoader.Load(PathUtils.BrickPrefabResourcePath + "LockedCube", true, lockedCube.Prefab.transform, (ok2, go2) => {
                                });
                            }
                        });
                        // The camera glides for 2 s to the new container. On arrival the held cube
                        // is discarded and input unpaused; CloseContain creates the next held
                        // cube.
                        TweenBase.DoPositionActing(camera.gameObject, camera.transform.position, cubeContain.transform.position, 2f, Ease.Linear, 0, () => {
                            if (readyCube != null)
                            {
                                Destroy(readyCube.Value.Prefab);
                                readyCube = null;
                            }
                            setIsPause(false);
                        }, null);
                        AddNewSkin(Singleton<BrickModel>.Instance.SelectTable, (ok, obj) => {
                            if (ok)
                            {
                                Skin = (GameObject)obj;
                                Skin.transform.parent = cubeContain.transform;
                                Skin.transform.localPosition = new Vector3(0, 0, 0);
                                Skin.transform.Find("BoxWithChannel").gameObject.SetActive(true);
                                Skin.transform.Find("BoxWithoutChannel").gameObject.SetActive(false);
                            }
                        });
                    }
                }
            });
           
        }

        /// <summary>
        /// Does the same trimming as PointUpgrade without advancing the stage. From stage 5, cubes
        /// with number ≤ NumberMin are destroyed and the rest are relabelled with level = number -
        /// NumberMin.
        /// </summary>
        public void GameReset()
        {
            //当升级关卡时，重置场上砖块
            if (GamePoint.Level > 4)
            {
                //先销毁砖石，后减少砖石数值，防止销毁时数值变化会因此销毁成功
                for (int i = cubeList.Count - 1; i >= 0; i--)
                {
                    Cube cube = cubeList[i];
                    if (cube.CubeInfo.number < GamePoint.NumberMin + 1)
                    {
                        Destroy(cube.Prefab);
                        cubeList.Remove(cube);
                    }
                    else
                    {
                        var numberBefore = cube.CubeInfo.number - GamePoint.NumberMin;
                        cube.CubeInfo.SetCube(this, numberBefore, cube.CubeInfo.number, GamePoint.NumberMin, true);
                    }
                }
            }
        }


        public void GameTest()
        {
            // Scales the Trigger child of every listed cube below level 7 to 10 on each axis.
            for (int i = cubeList.Count - 1; i >= 0; i--)
            {
                int levelLimit = 7;
                if (cubeList[i].CubeInfo.level < levelLimit)
                {
                    cubeList[i].CubeInfo.Box.Find("Trigger").localScale = Vector3.one * 10;
                }
            }
        }

        public void GameContinue()
        {
            // Resumes after game over by destroying every cube at a droppable level (≤ DropCount).
            // Example: on stage 1, levels 1–4 are removed.
            for (int i = cubeList.Count - 1; i >= 0; i--)
            {
                if (cubeList[i].CubeInfo.level <= GamePoint.DropCount)
                {
                    Destroy(cubeList[i].Prefab);
                    cubeList.Remove(cubeList[i]);
                }
            }
            setIsPause(false);
            bGameOver = false;
            gameState = GameState.Common;
        }

        public void GameRestart()
        {
            // Destroys every listed cube, returns to stage 1 and saves that stage;
            // GameRestartDelay rebuilds the rest.
            for (int i = 0; i < cubeList.Count; i++)
            {
                Destroy(cubeList[i].Prefab);
            }
            cubeList.Clear();
            setIsPause(false);
            bGameOver = false;
            GamePoint = new Point(1);
            Singleton<BrickModel>.Instance.SaveStage(1);
            StartCoroutine(GameRestartDelay());
        }

        public IEnumerator GameRestartDelay()
        {
            // isReady makes GetNumberTexture replace the held cube once the stage-1 textures are
            // rendered.
            yield return StartCoroutine(GetNumberTexture(true));
            yield return new WaitForEndOfFrame();
            // The old locked cube is replaced by one showing the stage-1 maximum, placed in the
            // current container.
            Destroy(lockedCube.Prefab);
            RInstancePrefabLoader.Load(PathUtils.BrickCubeResourcePath, true, transform, (ok, go) => {
                if (ok)
                {
                    lockedCube = new Cube((GameObject)go, 1, 2);
                    lockedCube.Prefab.transform.parent = transform;
                    lockedCube.Prefab.transform.localPosition = cubeContain.transform.position + new Vector3(0, -8.75f, 3);
                    lockedCube.Prefab.transform.eulerAngles = new Vector3(0, 0, 0);
                    lockedCube.Prefab.GetComponent<Rigidbody>().isKinematic = true;
                    lockedCube.Prefab.GetComponent<BrickCube>().freedom = false;
                    lockedCube.Prefab.transform.GetComponent<BrickCube>().SetCube(this, 4, GamePoint.NumberMax, GamePoint.NumberMin, true);
                    SetActiveCube(lockedCube.Prefab.transform, false);

                    RInstancePrefabLoader.Load(PathUtils.BrickPrefabResourcePath + "LockedCube", true, lockedCube.Prefab.transform, (ok2, go2) => {
                    });
                }
            });
            
            // Stored data and local progress are reset before play returns to Common.
            Singleton<BrickModel>.Instance.ResetData();
            localProgress = 0;
            gameState = GameState.Common;
        }

        /// <summary>
        /// Guards GameOver so the end panel opens once; Update and ShowRedPacketDelay also check
        /// it, and GameContinue and GameRestart clear it.
        /// </summary>
        bool bGameOver = false;
        public void GameOver()
        {
            if (!bGameOver)
            {
                bGameOver = true;
                // An open red-packet panel is closed before the end panel opens.
                if (RedPacketManager.Instance.CheckRedPacketUIActive())
                {
                    RedPacketManager.Instance.CloseRedEnvelopeAction();
                }
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam()
                {
                    UIName = UIDefine.Name.BrickEnd
                });
                gameState = GameState.GameOver;
            }
        }

        public IEnumerator ChangeContain(GameObject contain)
        {
            // Only waits 3 s.
            yield return new WaitForSeconds(3);
        }


        public void ResetCubeSkin(int index)
        {
            // The skin index is applied to listed cubes, to the held cube if any, and to
            // lockedCube, which must already exist.
            CurrentSkinID = index;
            PathUtils.GetBrickTexturePath("Image_Ball" + index);
            foreach (var itemCube in cubeList)
            {
                itemCube.Prefab.transform.GetComponent<BrickCube>().ResetCubeSkin(index);
            }
            if (readyCube != null)
            {
                readyCube.Value.Prefab.transform.GetComponent<BrickCube>().ResetCubeSkin(index);
            }
            lockedCube.Prefab.transform.GetComponent<BrickCube>().ResetCubeSkin(index);
        }
    }
}
