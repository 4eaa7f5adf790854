/*
 * Drives an in-game red-packet (cash reward) flow: it talks to a server over HTTP-style messages,
 * keeps the player's balance, and animates the packet popups and the withdrawal form. Init wires
 * network handlers and sends the first info request. After that, Update drains one buffered reply
 * per frame and routes it by type, which updates shared flags such as isHaveRedCash, IsClickOpen
 * and isHaveSub and shows the matching panel. Outgoing requests are nested CGBase subclasses that
 * sign their own fields with an MD5 digest, then post themselves as JSON to url plus an action
 * path. Init must run before CheckRedPacket, RefreshState or Update do anything.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using System.Linq;
using DG.Tweening;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.SDK.Http;
using com.bribevex.Context.Game.Brick;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Message;
using com.bribevex.ChannelSDK;

namespace com.bribevex.SDK.RedPacket
{
    public class RedPacketManager : MonoBehaviour
    {
        /// <summary>
        /// Set by the first Awake that runs; the nested message classes read url, isOpenLog and
        /// playerId through it, so they require an initialized instance.
        /// </summary>
        public static RedPacketManager Instance;
        /// <summary>
        /// Counts gain requests sent since the last Awake reset it to zero.
        /// </summary>
        public static int RedPacketCount = 0;
        public static bool IsInitSuccess = false;
        /// <summary>
        /// Sent as redPackStrategy in random-packet requests; stays null until set, and
        /// GetFakerPackName falls back to the application identifier.
        /// </summary>
        string fakerPackName;
        public string GetFakerPackName()
        {
            // A null or empty value is replaced lazily, so later calls keep returning the
            // identifier until SetFakerPackName overrides it.
            if (string.IsNullOrEmpty(fakerPackName))
            {
                fakerPackName = Application.identifier;
            }
            return fakerPackName;
        }
        public void SetFakerPackName(string name)
        {
            fakerPackName = name;
        }

        #region UI
        [SerializeField]
        public GameObject getAD;//领取大红包

        [SerializeField]
        Button getAdButton;//领取大红包按钮

        [SerializeField]
        GameObject getCash;//领取红包有

        [SerializeField]
        Button getCashButton;//领取红包有按钮 - 打开红包提现界面

        [SerializeField]
        GameObject mask;

        [SerializeField]
        GameObject waitOpen;//获得红包待开启

        [SerializeField]
        Button waitOpenClickButton;//获得红包待开启按钮

        [SerializeField]
        Button waitOpenCloseButton;//获得红包待开启关闭按钮

        [SerializeField]
        Text getRedPacketTip1;
        [SerializeField]
        Text getRedPacketTip2;

        [SerializeField]
        GameObject haveOpen;//获得红包

        [SerializeField]
        Button haveOpenCloseButton;//获得红包关闭按钮
        [SerializeField]
        Button getCashRecordButton;

        [SerializeField]
        GameObject CashRecordShenHeZhong;


        [SerializeField]
        Button haveOpenGetCashButton;//获得红包//领取按钮 - 打开红包提现界面

        [SerializeField]
        GameObject haveOne;//获得几个红包

        [SerializeField]
        GameObject cashTips;//关注提示

        [SerializeField]
        Text currRedNum;//获得红包金额

        [SerializeField]
        public  Text cashNum;//红包余额

        [SerializeField]
        Text waitOpenDesc;//红包触发时累计金额

        [SerializeField]
        Text allRedNum;//红包余额

        [SerializeField]
        GameObject cashRecordBtn;

        [SerializeField]
        GameObject RedEnvelope;

        [SerializeField]
        GameObject fillInfo;

        [SerializeField]
        Button subFillInfoButton;

        [SerializeField]
        Button closeFillInfoButton;

        [SerializeField]
        InputField nameInput;

        [SerializeField]
        InputField acountInput;

        [SerializeField]
        InputField phoneInput;

        [SerializeField]
        GameObject SubInfo;//提交完成 

        [SerializeField]
        Button closeSubInfoButton;//提交完成

        [SerializeField]
        Text acountText;

        [SerializeField]
        Text idText;


        [SerializeField]
        GameObject cashRecord;

        [SerializeField]
        Button closeCashRecordButton;

        [SerializeField]
        Text[] cashMaxNumTexts;

        [SerializeField]
        Text recordID;

        [SerializeField]
        Text recordDate;

        [SerializeField]
        Text recordCashNum;

        [SerializeField]
        Button closeCashTipsButton;

        [SerializeField]
        GameObject adBgImage;
        GameObject getADIcon;

        /// <summary>
        /// Shake loop for the big-packet icon; built once in Awake and paused or played as packets
        /// appear and disappear.
        /// </summary>
        Sequence haveOneAnim;
        Sequence getADAnim;
        Transform cashTipsObj;
        /// <summary>
        /// Rotation amplitude in degrees for the icon shake; the shake alternates between -30 and
        /// +15.
        /// </summary>
        const float animEuler = 30;
        /// <summary>
        /// Duration in seconds of each rotation step in the shake sequence.
        /// </summary>
        const float animTime = 0.05f;

        /// <summary>
        /// Minimum balance, in yuan, needed before the withdrawal form opens; OpenCashTips uses it
        /// when no limit is passed.
        /// </summary>
        int canGetCashLimit = 30;

        #endregion
        /// <summary>
        /// 触发红包机会时间间隔
        /// </summary>
        float waitOpenTriggerInterval = 30f;

        /// <summary>
        /// Time of the last random-packet request; it starts at DateTime.MinValue, so the first
        /// CheckRedPacket without a packet always sends a request.
        /// </summary>
        DateTime LastCashADTime;

        bool isInit = false;

        /// <summary>
        /// Maps a reply type to a single callback; Update invokes it after its own handling, so the
        /// callback sees the balance already updated.
        /// </summary>
        Dictionary<string, Action<GCBase>> msgHandleDic = new Dictionary<string, Action<GCBase>>();

        #region 红包基础信息

        public string url;
        public static string playerId = "";

        public bool isOpenLog;

        public void IsOpenLog(bool state)
        {
            isOpenLog = state;
        }
        #endregion

        #region 红包管理/参数
        /// <summary>
        /// Wait in seconds between random-packet requests; set to the success interval after a hit
        /// and the failure interval after a miss or initial info.
        /// </summary>
        float currRedPacketInterval;
        float successRedPacketInterval;
        float failedRedPacketInterval;
        public float playerMoney;
        int _reconnectTimes;

        /// <summary>
        /// Gain request and gain reply times; WaitOpenHandler compares them to tell whether a gain
        /// request is still unanswered.
        /// </summary>
        DateTime lastQequestRedTime;
        DateTime lastReceiveRedTime;
        /// <summary>
        /// Runs only once, since later calls return early. The url must be assigned before
        /// SendGetRedPackInfoMsg, because CGBase.SendMessage builds the request address from it.
        /// Defaults make a successful roll wait 50 s before the next roll and a failed one 30 s.
        /// </summary>
        public void Init(RedPacketListener listener = null, float _successRedPacketInterval = 50f, float _failedRedPacketInterval = 30f)
        {
            if (isInit)
                return;
            successRedPacketInterval = _successRedPacketInterval;
            failedRedPacketInterval = _failedRedPacketInterval;
            redPacketListener = listener;
            print(UnityMainThreadDispatcher.Instance.name);
            NetworkManager.Init();
            isInit = true;
            // On any network failure, shows a prompt and clears isHaveSub, so the withdrawal form
            // can be submitted again.
            NetworkManager.errorHandlerAction += () =>
            {
                UISignalManager.Instance.ShowPromptSignal.Dispatch("网络连接失败!");
                if (isHaveSub)
                {
                    isHaveSub = false;
                }
            };

            // Withdrawal replies reach ReceiveSubResult through msgHandleDic after Update has
            // stored the new balance.
            AddListener("redPackDraw", ReceiveSubResult);
            url = ConfigManager.AppInfoConfig.ServerBaseURL;
            SendGetRedPackInfoMsg();
        }

        public void CheckRedPacket()
        {
            if (!isInit)
            {
                return;
            }

            if (isOpenLog)
                Debug.Log("CheckRedEnvelope");
            // With a packet already pending, the code does not roll again. It re-announces the
            // packet every waitOpenTriggerInterval seconds (default 30), unless an open click is
            // still in progress.
            if (isHaveRedCash)
            {
                Debug.Log("isHaveRedCash");
                if ((DateTime.Now - currRedTriggerTimer).TotalSeconds > waitOpenTriggerInterval && !Instance.IsClickOpen)
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.HongBaoLaiLa);
                    GetADHandler(false);
                    currRedTriggerTimer = DateTime.Now;
                    SingletonMonoBehaviour<BrickManager>.Instance.CreateRedPacketCube();
                }
            }
            else
            {
                Debug.Log("is not HaveRedCash");
                // Without a packet, a new roll is throttled. For example, after a failed roll with
                // interval 30, a call 20 s later returns, and a call 31 s later sends
                // CGRedPackRand.
                if ((DateTime.Now - LastCashADTime).TotalSeconds < currRedPacketInterval)
                {
                    return;
                }
                currRedTriggerTimer = DateTime.Now;
                LastCashADTime = DateTime.Now;
                RequestAD();
            }
        }

        /// <summary>
        /// Sends the gain request and stamps its time; the reply arrives as "redPackGain" in
        /// Update.
        /// </summary>
        public void OpenRedPacket()
        {
            CGRedPackGain msg = new CGRedPackGain();
            msg.SendMessage();
            lastQequestRedTime = DateTime.Now;
            RedPacketCount++;
        }

        /// <summary>
        /// 红包UI是否弹出
        /// </summary>
        /// <returns></returns>
        public bool CheckRedPacketUIActive()
        {
            return mask.activeInHierarchy;
        }


        public void Show()
        {
            RedEnvelope.SetActive(true);
        }

        public void Hide()
        {
            RedEnvelope.SetActive(false);
        }

        public void SetWaitOpenTriggerInterval(float _waitOpenTriggerInterval)
        {
            waitOpenTriggerInterval = _waitOpenTriggerInterval;
        }


        /// <summary>
        /// Expects at least three bound texts: the threshold label, the amount label and the
        /// requirement label, in that order.
        /// </summary>
        public void SetMaxCashLimit(int num)
        {
            canGetCashLimit = num;
            if (cashMaxNumTexts.Length < 3)
            {
                Debug.LogError("Prefab未绑定");
                return;
            }
            cashMaxNumTexts[0].text = string.Format("满{0}元可以提现", num);
            cashMaxNumTexts[1].text = string.Format("提现金额：{0}元", num);
            cashMaxNumTexts[2].text = string.Format("红包金额达到{0}.00元方可提现", num);
        }

        /// <summary>
        /// Only getRedPacketTip1 is checked; both labels receive the same text.
        /// </summary>
        public void SetGetRedPacketTips(string desc)
        {
            if (getRedPacketTip1 == null)
            {
                Debug.LogError("Prefab未绑定");
                return;
            }
            getRedPacketTip1.text = desc;
            getRedPacketTip2.text = desc;
        }
        #endregion
        public float GetPlayerMoney()
        {
            // The storage key is the saved player id (or the current playerId when none is saved)
            // followed by "PlayerMoney". For example, id "u1" reads "u1PlayerMoney", and 0 is
            // returned when nothing is stored.
            return PlayerPrefs.GetFloat(PlayerPrefs.GetString("PlayerId", playerId + "") + "PlayerMoney", 0);//本地存储金额

        }

        /// <summary>
        /// A negative argument shows and keeps the stored amount in playerMoney but then writes 0
        /// to storage. Any other value replaces the label, the field and the stored amount
        /// together.
        /// </summary>
        public void SetPlayerMoney(float _num)
        {
            string id = PlayerPrefs.GetString("PlayerId", "");
            if (_num < 0)
            {
                cashNum.text = PlayerPrefs.GetFloat(id + "PlayerMoney", 0) + "元";
                playerMoney = PlayerPrefs.GetFloat(id + "PlayerMoney", 0);
                PlayerPrefs.SetFloat(id + "PlayerMoney", 0);//本地存储金额
            }
            else
            {
                cashNum.text = _num + "元";
                playerMoney = _num;
                PlayerPrefs.SetFloat(id + "PlayerMoney", _num);//本地存储金额
            }
        }

        CashRecord lastCashRecord;
        #region Unity 基础方法
        /// <summary>
        /// A second instance returns before wiring buttons or setting Instance, so only the first
        /// instance becomes active.
        /// </summary>
        void Awake()
        {
            if (Instance != null)
                return;
            getAdButton.onClick.AddListener(() => GetADHandler(true));
            getCashButton.onClick.AddListener(GetCashHandler);
            waitOpenClickButton.onClick.AddListener(WaitOpenHandler);
            waitOpenCloseButton.onClick.AddListener(CloseRedEnvelope);

            haveOpenCloseButton.onClick.AddListener(CloseRedEnvelope);
            getCashRecordButton.onClick.AddListener(OpenCashRecord);
            subFillInfoButton.onClick.AddListener(OnSubInfoHandle);

            closeFillInfoButton.onClick.AddListener(CloseInfo);
            closeSubInfoButton.onClick.AddListener(CloseInfo);
            closeCashRecordButton.onClick.AddListener(CloseCashRecord);
            closeCashTipsButton.onClick.AddListener(CloseCashTips);


            haveOpenGetCashButton.onClick.AddListener(OpenCashView);
            Instance = this;
            deviceInfo = DeviceInfo.Instance;
            fillInfo.SetActive(false);
            SubInfo.SetActive(false);
            // Requires a child named "Icon" under getAD, and at least one child under cashTips, or
            // these lookups fail.
            getADIcon = getAD.transform.Find("Icon").gameObject;
            cashTips.SetActive(false);
            cashTipsObj = cashTips.transform.GetChild(0);
            haveOne.SetActive(false);

            mask.SetActive(false);
            waitOpen.SetActive(false);
            haveOpen.SetActive(false);
            getAD.SetActive(false);
            getCash.SetActive(false);
            cashRecord.SetActive(false);
            getCashRecordButton.gameObject.SetActive(false);
            // The shake has seven 0.05 s steps (0.35 s), ending at -11 degrees, then a 1 s pause.
            // It ping-pongs forever and starts paused until RefreshState or a popup plays it.
            getADAnim = DOTween.Sequence();
            getADAnim.Append(
                           getADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime)
                       );
            getADAnim.Append(
                getADIcon.transform.DORotate(new Vector3(0, 0, animEuler / 2), animTime)
            );
            getADAnim.Append(
                getADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime)
            );
            getADAnim.Append(
                getADIcon.transform.DORotate(new Vector3(0, 0, animEuler / 2), animTime)
            );
            getADAnim.Append(
                getADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime)
            );
            getADAnim.Append(
                getADIcon.transform.DORotate(new Vector3(0, 0, animEuler / 2), animTime)
            );
            getADAnim.Append(
                getADIcon.transform.DORotate(new Vector3(0, 0, -11), animTime)
            );
            getADAnim.AppendInterval(1);
            getADAnim.SetLoops(-1, LoopType.Yoyo);
            getADAnim.Pause();
            // Zero is written to the stored balance under the currently saved id, and the label
            // shows "0元" until the server's info reply overwrites it.
            SetPlayerMoney(0);
            Hide();
            RedPacketCount = 0;
        }

        private void SendGetRedPackInfoMsg()
        {
            CGRedPackInfo msg = new CGRedPackInfo();
            msg.SendMessage();
        }



        /// <summary>
        /// Handles at most one buffered reply per frame. The payload is decoded with the platform
        /// default encoding, while requests are encoded as UTF-8.
        /// </summary>
        private void Update()
        {
            if (!isInit)
            {
                return;
            }

            if (!NetworkManager.HasBufferedMessage())
            {
                return;
            }
            Message msg = NetworkManager.GetBufferedMessage();
            var json = System.Text.Encoding.Default.GetString(msg.Payload);
            if (isOpenLog)
                LogManager.LogWarning("收到服务器消息->" + msg.Type + json);
            // The info reply establishes playerId and the balance. The server amounts are in
            // cents, so 1234 becomes 12.34 yuan. It then fetches the last withdrawal record,
            // refreshes buttons, notifies the listener and runs a first CheckRedPacket.
            if (msg.Type == "redPackInfo")
            {
                GCRedPackInfo redPackModel = JsonUtility.FromJson<GCRedPackInfo>(json);
                IsInitSuccess = true;
                isHaveRedCash = redPackModel.redPackExist;
                currRedPacketInterval = failedRedPacketInterval;
                SetPlayerMoney(redPackModel.redPackTotal / 100f);
                playerId = redPackModel.id;
                if (isOpenLog)
                    Debug.Log("用户ID:" + playerId);
                PlayerPrefs.SetString("PlayerId", playerId + "");
                RequestCashRecord();
                RefreshState();
                if (redPacketListener != null)
                {
                    redPacketListener.onInitSuccess();
                }
                CheckRedPacket();
            }
            else if (msg.Type == "redPackRand")
            {
                GCRedPackRand redPackModel = JsonUtility.FromJson<GCRedPackRand>(json);
                isHaveRedCash = redPackModel.redPackExist;
                // A hit switches to the longer success interval and shows the packet without
                // opening the popup, because ShowWaitOpen is called with isClick false.
                if (redPackModel.redPackExist)//时间间隔内随机到红包
                {
                    currRedPacketInterval = successRedPacketInterval;
                    ManagerMediator.AudioManager.PlayAudio(AudioId.HongBaoLaiLa);
                    SingletonMonoBehaviour<BrickManager>.Instance.CreateRedPacketCube();
                    ShowWaitOpen();
                }
                else
                {
                    currRedPacketInterval = failedRedPacketInterval;
                    BrickModel.Instance.NoRedPackCheck();
                }
            }
            else if (msg.Type == "redPackGain")
            {
                GCRedPackGain redPackModel = JsonUtility.FromJson<GCRedPackGain>(json);
                isHaveRedCash = redPackModel.redPackExist;
                LogManager.LogWarning("redPackGain,", redPackModel.amount);
                lastReceiveRedTime = DateTime.Now;
                IsClickOpen = false;
                // The won amount goes to exactly one consumer: the ball-turn lottery, the level-up
                // reward, or this class's own opened-packet popup. Both game flags are cleared
                // after use, so the next gain falls through to the popup.
                if (BrickModel.Instance.IsTurnGetRed)
                {
                    UIModel.Instance.IsShowWaitServerResponse = false;
                    BrickModel.Instance.IsTurnGetRed = false;
                    BrickSignalManager.Instance.ViewSignalManager.BallTurnStartLotterySignal.Dispatch(redPackModel.amount / 100f, redPackModel.redPackTotal / 100f);
                }
                else if (BrickModel.Instance.IsLevelUpGetRed)
                {
                    UIModel.Instance.IsShowWaitServerResponse = false;
                    BrickModel.Instance.IsLevelUpGetRed = false;
                    BrickSignalManager.Instance.ViewSignalManager.BallLevelUpSignal.Dispatch(redPackModel.amount / 100f, redPackModel.redPackTotal / 100f);
                }
                else
                {
                    SetPlayerMoney(redPackModel.redPackTotal / 100f);
                    ShowHaveOpen(redPackModel.amount / 100f);
                }
                BrickManager.Instance.RemoveRedPacketEffect();

                BrickSignalManager.Instance.ViewSignalManager.BrickRedPackGainSignal.Dispatch();
            }
            else if (msg.Type == "redPackDraw")
            {
                GCRedPackDraw redPackModel = JsonUtility.FromJson<GCRedPackDraw>(json);
                SetPlayerMoney(redPackModel.redPackTotal / 100f);

                if (msgHandleDic.ContainsKey(msg.Type))
                {
                    msgHandleDic[msg.Type](redPackModel);
                }
            }
            else if (msg.Type == "redPackDrawRecord")
            {
                GCRedPackDrawRecord redPackModel = JsonUtility.FromJson<GCRedPackDrawRecord>(json);
                isHaveDrawRecord = redPackModel.recordExist;
                if (redPackModel.recordExist)
                {
                    if (lastCashRecord == null)
                    {
                        lastCashRecord = new CashRecord();
                    }
                    // createTime is read as milliseconds after the Unix epoch, with eight hours
                    // added to the epoch base before formatting with the current culture.
                    lastCashRecord.cashDate = new DateTime(1970, 1, 1, 8, 0, 0).AddMilliseconds(redPackModel.createTime).ToString();
                    lastCashRecord.cashNum = redPackModel.amount;
                    lastCashRecord.cashID = redPackModel.orderId;
                    lastCashRecord.isShenHe = redPackModel.completed;
                    RefreshState();
                    // When the record was requested from the cash view, the record panel opens;
                    // without a record, the withdrawal-record UI opens instead.
                    if (isDrawCashView)
                    {
                        OpenCashRecord();
                    }
                }
                else
                {
                    if (isDrawCashView)
                    {
                        UISignalManager.Instance.OpenUISignal.Dispatch(new CommandParam { UIName = UIDefine.Name.RedPacketTiXianJiLu });
                    }
                }

            }
            else
            {
                // Any other reply type is passed on unchanged to the general message manager.
                MessageManager.Instance.DispatchMessage(msg);
            }
        }

        /// <summary>
        /// The flag persists until the next call, so an info-triggered request (false) will not
        /// open any panel when its reply arrives.
        /// </summary>
        public void RequestCashRecord(bool isCashView = false)
        {
            isDrawCashView = isCashView;
            CGRedPackDrawRecord msg = new CGRedPackDrawRecord();
            msg.SendMessage();
        }

        #region 事件  
        /// <summary>
        /// Adding a path that already exists replaces its handler instead of adding a second one.
        /// </summary>
        void AddListener(string msgPath, Action<GCBase> action)
        {
            if (!msgHandleDic.ContainsKey(msgPath))
            {
                msgHandleDic.Add(msgPath, action);
            }
            else
                msgHandleDic[msgPath] = action;
        }

        void RemoveListener(string msgPath)
        {
            if (msgHandleDic.ContainsKey(msgPath))
            {
                msgHandleDic.Remove(msgPath);
            }
        }

        #endregion
        #region 自定义方法
        bool isConnectServer()
        {
            return playerId != null;
        }

        private void RequestAD()
        {
            CGRedPackRand msg = new CGRedPackRand();
            msg.SendMessage();
        }

        /// <summary>
        /// Exactly one of the two entry buttons is shown: the shaking big-packet button when a
        /// packet exists, otherwise the balance button. The record buttons follow isHaveDrawRecord
        /// and lastCashRecord.
        /// </summary>
        public void RefreshState(bool isRefreshButton = true, bool isCanPlayRedPacketAnimation = true)
        {
            if (!isInit)
            {
                return;
            }
            getAD.SetActive(false);
            getCash.SetActive(false);
            if (isHaveRedCash)
            {
                getAD.SetActive(true);
                getADAnim.Play();
            }
            else
            {
                getCash.SetActive(true);
            }
            getCashRecordButton.gameObject.SetActive(isHaveDrawRecord);
            cashRecordBtn.gameObject.SetActive(lastCashRecord != null);
            BrickSignalManager.Instance.ViewSignalManager.BallMainUIRedPacketRefreshSignal.Dispatch(new RedPacketButtonParameter
            {
                IsCanPlayRedPacketAnimation = isCanPlayRedPacketAnimation,
                IsRefreshButton = isRefreshButton
            });
        }
        /// <summary>
        /// Only a click opens the waiting popup, records the time in BrickModel and reloads the
        /// native ad. Both paths refresh the state, and the packet animation is allowed only for
        /// the non-click path.
        /// </summary>
        void ShowWaitOpen(bool isClick = false)
        {
            if (isClick)
            {
                BrickModel.Instance.LastGetRedPacketTime = ManagerMediator.SystemTimeManager.ServerTime;
                BrickModel.Instance.OpenRedPackageRestartTime();
                mask.SetActive(true);
                ObjShowAnim(waitOpen.transform, true);
                haveOpen.SetActive(false);
                getADAnim.Play();
                Instance.IsClickOpen = false;
                LogManager.LogWarning("ShowWaitOpen");
                BrickModel.Instance.IsNeedShowNative = false;

                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
                IdiomSDKManager.isShowNative = false;
            }
            RefreshState(false, !isClick);
        }


        #endregion
        /// <summary>
        /// Resets the fly-in flag, shrinks away the waiting panel (deactivating it when done) and
        /// grows the opened panel. playerMoney must already hold the new total for the balance line
        /// to be current.
        /// </summary>
        public void ShowHaveOpen(float moneyNum)
        {
            isHaveOneAnimHavePlay = false;
            getADAnim.Pause();
            mask.SetActive(true);
            ObjShowAnim(waitOpen.transform, false).OnComplete(() =>
            {
                waitOpen.SetActive(false);
                BrickModel.Instance.ShowNative(10);
            });
            ObjShowAnim(haveOpen.transform, true);
            currRedNum.text = moneyNum + "元";
            allRedNum.text = "余额：" + playerMoney+ "元";
            currRedNum.gameObject.SetActive(true);
            RefreshState(true, true);
        }

        /// <summary>
        /// wasHaveOpen is captured before the panel is hidden, because the later restart check
        /// needs to know which panel was closing.
        /// </summary>
        void CloseRedEnvelope()
        {
            bool wasHaveOpen = haveOpen.activeSelf;
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            if (haveOpen.activeSelf)
            {
                haveOpen.SetActive(false);
                mask.SetActive(false);
                // The close callback is one-shot: it is cleared right after running, so a caller
                // must set it again for each popup.
                if (CloseRedEnvelopeAction != null)
                {

                    CloseRedEnvelopeAction();

                    CloseRedEnvelopeAction = null;
                }


                BrickModel.Instance.IsNeedShowNative = false;
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
                IdiomSDKManager.isShowNative = false;
            }
            if (waitOpen.activeSelf)
            {
                BrickModel.Instance.AddCloseOpenTime();
                AllSDKManager.CloseRedReport();
                // The waiting panel stays active for the 0.2 s shrink, so the waitOpen check
                // further down still sees it active and restarts the wait-open timer.
                ObjShowAnim(waitOpen.transform, false).OnComplete(() =>
                   {
                       waitOpen.SetActive(false);
                       mask.SetActive(false);
                       if (CloseRedEnvelopeAction != null)
                       {
                           CloseRedEnvelopeAction();
                           CloseRedEnvelopeAction = null;
                       }
                   });
            }

            RefreshState(true, false);
            if (wasHaveOpen && UIModel.Instance.IsUIActive(UIDefine.Name.BrickMain))
            {
                BrickModel.Instance.RestartCheckRedPackageTime();
                
            }
            if (waitOpen.activeSelf && UIModel.Instance.IsUIActive(UIDefine.Name.BrickMain))
            {
                BrickModel.Instance.RestartWaitOpenCheckRedPackageTime();
            }
        }

        /// <summary>
        /// Reuses the opened-packet panel with the won amount hidden, to show only the balance, and
        /// stops the packet check while the panel is open.
        /// </summary>
        public void GetCashHandler()
        {
            mask.SetActive(true);
            ObjShowAnim(haveOpen.transform, true).OnComplete(() =>
                 {
                     BrickModel.Instance.ShowNative(10);
                 });
            currRedNum.gameObject.SetActive(false);
            allRedNum.text = "余额：" + playerMoney+ "元";
            BrickModel.Instance.StopCheckRedPackage();
        }

        public void GetADHandler(bool isClick = false)
        {
            ShowWaitOpen(isClick);
        }

        bool isHaveOneAnimHavePlay = false;
        /// <summary>
        /// Runs once per opened packet. The badge drops from y 452 to 252 in 0.5 s, holds 0.5 s,
        /// then shrinks to 0.3 while flying to the big-packet button, and finally hides itself and
        /// the mask.
        /// </summary>
        void ShowHaveOneAnim()
        {
            if (isHaveOneAnimHavePlay) return;
            haveOne.transform.localPosition = new Vector3(0, 452, 0);
            haveOne.transform.localScale = Vector3.one;
            haveOneAnim = DOTween.Sequence();
            haveOneAnim.Append(haveOne.transform.DOLocalMoveY(haveOne.transform.localPosition.y - 200, 0.5f));
            haveOneAnim.AppendInterval(0.5f);
            haveOneAnim.Append(haveOne.transform.DOScale(Vector3.one * 0.3f, 0.5f));

            haveOneAnim.Join(haveOne.transform.DOMove(getAD.transform.position, 0.5f));
            haveOneAnim.OnComplete(() =>
            {
                haveOne.gameObject.SetActive(false);
                mask.gameObject.SetActive(false);
                getADAnim.Play();
            });
            haveOne.SetActive(true);
            haveOneAnim.Play();
            isHaveOneAnimHavePlay = true;
        }

        /// <summary>
        /// Showing activates the object and scales it from 0.5 to 1 over 0.5 s. Hiding only scales
        /// it from 1 to 0.1 over 0.2 s, so callers deactivate it in OnComplete.
        /// </summary>
        Tween ObjShowAnim(Transform obj, bool state)
        {
            if (state)
            {
                obj.gameObject.SetActive(true);
                obj.localScale = Vector3.one * 0.5f;
                return obj.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
            }
            else
            {
                obj.localScale = Vector3.one * 1f;
                return obj.DOScale(Vector3.one * 0.1f, 0.2f).SetEase(Ease.InBack);
            }

        }


        /// <summary>
        /// IsClickOpen blocks repeated taps, but it is reset once ServerTime has moved more than
        /// 15000 past LastClickRedOpenTime, so a lost reply cannot lock the button for good.
        /// </summary>
        void WaitOpenHandler()
        {
            if (ManagerMediator.SystemTimeManager.ServerTime - BrickModel.Instance.LastClickRedOpenTime > 15000L)
            {
                IsClickOpen = false;
            }
            if (IsClickOpen)
            {
                return;
            }
            LogManager.LogError("click open");

            IsClickOpen = true;
            
            // A request newer than the last reply means a gain is still outstanding, so the gain
            // is sent again directly. Otherwise, including at start when both times are MinValue,
            // opening is handed to the listener.
            if ((lastQequestRedTime - lastReceiveRedTime).TotalSeconds > 0)
            {
                BrickModel.Instance.IsTurnGetRed = false;
                OpenRedPacket();
            }
            else
            {
                if(redPacketListener!= null)
                    redPacketListener.onOpen();
            }
        }
        private void OpenCashView()
        {
            CloseRedEnvelope();
            UISignalManager.Instance.OpenUISignal.Dispatch(new CommandParam { UIName = UIDefine.Name.RedPacketTiXian });
        }
        /// <summary>
        /// Zero means use canGetCashLimit. For example, with the limit 30 and a balance of 12.5 the
        /// tips panel appears, while a balance of 30 goes straight to the fill-in form.
        /// </summary>
        public void OpenCashTips(int cashLimit = 0)
        {
            cashLimit = cashLimit == 0 ? canGetCashLimit : cashLimit;
            if (playerMoney >= cashLimit)
            {
                ShowFillInfo();
                return;
            }
            cashMaxNumTexts[2].text = string.Format("红包金额达到{0}.00元方可提现", cashLimit);
            cashTips.SetActive(true);
            ObjShowAnim(cashTipsObj, true);
        }

        void CloseCashTips()
        {
            ObjShowAnim(cashTipsObj, false).OnComplete(() => cashTips.SetActive(false));
        }

        void ShowFillInfo()
        {
            BrickModel.Instance.IsNeedShowNative = false;
            if (IdiomSDKManager.isShowNative)
            {
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }
            mask.SetActive(true);
            ObjShowAnim(fillInfo.transform, true);
        }

        void ShowSubInfo()
        {
            mask.SetActive(true);
            ObjShowAnim(SubInfo.transform, true);
        }
        /// <summary>
        /// Expects the reply as GCRedPackDraw. On success the displayed id joins the first 8
        /// characters of orderId with playerId, so orderId must have at least 8 characters. A fresh
        /// record request follows only on success.
        /// </summary>
        void ReceiveSubResult(GCBase msg)
        {
            isHaveSub = false;
            GCRedPackDraw model = msg as GCRedPackDraw;
            if (model.success)
            {
                ShowSubInfo();
                acountText.text = acountInput.text + "（已绑定）";
                idText.text = model.orderId.Substring(0, 8) + playerId + "";
                if (UIModel.Instance.IsUIActive(UIDefine.Name.RedPacketTiXian))
                {
                    BrickSignalManager.Instance.ViewSignalManager.BallMoenyRefreshSignal.Dispatch(model.redPackTotal/100f);
                    BrickSignalManager.Instance.ViewSignalManager.BrickRedPackGainSignal.Dispatch();
                }
            }
            else
            {
                UISignalManager.Instance.ShowPromptSignal.Dispatch("提交失败！");
            }

            RefreshState();
            allRedNum.text = "余额：" + playerMoney + "元";
            cashNum.text = playerMoney + "元";
            if (model.success)
                RequestCashRecord();
        }

        void CloseInfo()
        {
            mask.SetActive(false);
            if (fillInfo.activeSelf)
            {
                ObjShowAnim(fillInfo.transform, false).OnComplete(() =>
                {
                    fillInfo.SetActive(false);
                });
            }
            if (SubInfo.activeSelf)
            {
                ObjShowAnim(SubInfo.transform, false).OnComplete(() =>
                {
                    SubInfo.SetActive(false);
                });
            }
            if (cashRecord.activeSelf)
            {
                CloseCashRecord();
            }
        }
        bool isHaveSub;
        /// <summary>
        /// isHaveSub blocks duplicate submissions until ReceiveSubResult or the network error
        /// handler clears it. The phone number must be exactly 11 characters. The whole balance is
        /// sent in cents, so 12.345 yuan rounds to 1234 or 1235 via RoundToInt.
        /// </summary>
        void OnSubInfoHandle()
        {
            if (isHaveSub) return;
            if (nameInput.text == "")
            {
                UISignalManager.Instance.ShowPromptSignal.Dispatch("请输入姓名");
                return;
            }
            if (acountInput.text == "")
            {
                UISignalManager.Instance.ShowPromptSignal.Dispatch("请输入支付宝账号");
                return;
            }
            if (phoneInput.text == "")
            {
                UISignalManager.Instance.ShowPromptSignal.Dispatch("请输入手机号");
                return;
            }
            if (phoneInput.text.Length != 11)
            {
                UISignalManager.Instance.ShowPromptSignal.Dispatch("请输入正确的手机号");
                return;
            }
            isHaveSub = true;
            CGRedPackDraw msg = new CGRedPackDraw(Mathf.RoundToInt(playerMoney * 100), acountInput.text, nameInput.text, phoneInput.text);
            msg.SendMessage();
        }

        void OpenCashRecord()
        {
            if (lastCashRecord == null) return;
            mask.SetActive(true);
            ObjShowAnim(cashRecord.transform, true);
            recordID.text = "订单号:" + lastCashRecord.cashID;
            recordDate.text = "日期:" + lastCashRecord.cashDate;
            // cashNum is stored in cents and shown in yuan; the review badge is shown while the
            // record is not completed.
            recordCashNum.text = "金额:" + lastCashRecord.cashNum / 100f + "元";
            CashRecordShenHeZhong.gameObject.SetActive(!lastCashRecord.isShenHe);
        }

        void CloseCashRecord()
        {
            mask.SetActive(false);
            ObjShowAnim(cashRecord.transform, false).OnComplete(() => cashRecord.SetActive(false));
        }
        #endregion
        #region 工具方法
        /// <summary>
        /// Milliseconds since the Unix epoch in UTC, truncated from the fractional
        /// TotalMilliseconds by Convert.ToInt64's rounding.
        /// </summary>
        public static long GetTimeStamp()
        {
            return System.Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }

        /// <summary>
        /// Returns the lowercase 32-character hex MD5 of the UTF-8 bytes; each byte becomes two
        /// digits via "x2".
        /// </summary>
        public static string GetMd5Sign(string _str)
        {
            string str = _str;
            StringBuilder sb = new StringBuilder();
            byte[] md5Data = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(str));

            for (int i = 0; i < md5Data.Length; i++)
            {
                sb.Append(md5Data[i].ToString("x2"));
            }
            return sb.ToString();
        }

        #endregion

        #region 接口
        #region CG
        /// <summary>
        /// Base for all requests. JsonUtility serializes only the public fields of the concrete
        /// subclass, so path and Md5Key stay out of the body.
        /// </summary>
        protected abstract class CGBase
        {
            protected string path;
            protected string Md5Key = "YOUR_SIGN_KEY";
            public void SendMessage(int timeout = 5000)
            {
                // Any request other than info first triggers an info request when isConnectServer
                // reports no connection; both are then sent.
                if (!Instance.isConnectServer() && path != "redPackInfo")
                {
                    Instance.SendGetRedPackInfoMsg();
                }
                if (Instance.isOpenLog)
                    LogManager.LogWarning(string.Format("向服务器发送{0}",
                    Instance.url + "redPack.htm?action=" + path + " " + JsonUtility.ToJson(this)));
                // The target address is url + "redPack.htm?action=" + path, and the same path is
                // passed as the reply type that Update later matches.
                NetworkManager.SendMessage(Instance.url + "redPack.htm?action=" + path,
                    path, System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(this)), timeout);
            }
        }

        protected class CGRedPackInfo : CGBase
        {

            /// <summary>
            /// 可选，如果不传则使用设备udid
            /// </summary>
            public string id;
            public string gamePackage;
            public long timestamp;
            public string sign;
            /// <summary>
            /// The id joins the device UDID and the application identifier with a hyphen. The
            /// signature covers gamePackage, id and timestamp in that order, followed by the key.
            /// </summary>
            public CGRedPackInfo()
            {
                path = "redPackInfo";
                id = NetworkManager.GetUDID() + "-" + Application.identifier;
                gamePackage = Application.identifier;
                timestamp = GetTimeStamp();

                string signStr = gamePackage + id + timestamp + Md5Key;
                sign = GetMd5Sign(signStr);
                LogManager.LogError("md5:", sign);
            }
        }

        protected class CGRedPackRand : CGBase
        {
            public string id;
            public string gamePackage;
            public long timestamp;
            public string sign;
            public string redPackStrategy;
            public CGRedPackRand()
            {
                path = "redPackRand";
                id = NetworkManager.GetUDID() + "-" + Application.identifier;
                gamePackage = Application.identifier;
                timestamp = GetTimeStamp();
                redPackStrategy = Instance.GetFakerPackName();
                // The signature order here inserts redPackStrategy between id and timestamp, so
                // changing any field's value or order changes the sign.
                string signStr = gamePackage + id + redPackStrategy + timestamp + Md5Key;
                sign = GetMd5Sign(signStr);
            }

        }

        protected class CGRedPackGain : CGBase
        {
            public string id;
            public string gamePackage;
            public long timestamp;
            public string sign;
            public CGRedPackGain()
            {
                path = "redPackGain";
                id = NetworkManager.GetUDID() + "-" + Application.identifier;
                gamePackage = Application.identifier;
                timestamp = GetTimeStamp();
                string signStr = gamePackage + id + timestamp + Md5Key;
                sign = GetMd5Sign(signStr);
            }

        }

        protected class CGRedPackDraw : CGBase
        {
            public string id;
            public string gamePackage;
            public int amount;
            public string alipayAccount;
            public string realName;
            public string mobilePhone;
            public long timestamp;
            public string sign;
            public CGRedPackDraw(int _amount, string _alipayAccount, string _realName, string _mobilePhone)
            {
                path = "redPackDraw";
                id = NetworkManager.GetUDID() + "-" + Application.identifier;
                gamePackage = Application.identifier;
                amount = _amount;
                alipayAccount = _alipayAccount;
                realName = _realName;
                mobilePhone = _mobilePhone;
                timestamp = GetTimeStamp();
                // The signature for withdrawal concatenates the fields in a fixed order: account,
                // amount, package, id, phone, name, timestamp, key. The amount appears as its
                // decimal cents value.
                string signStr = alipayAccount + amount + gamePackage + id + mobilePhone + realName + timestamp + Md5Key;
                sign = GetMd5Sign(signStr);
            }

        }

        protected class CGRedPackDrawRecord : CGBase
        {
            public string id;
            public string gamePackage;
            public long timestamp;
            public string sign;
            public CGRedPackDrawRecord()
            {
                path = "redPackDrawRecord";
                id = NetworkManager.GetUDID() + "-" + Application.identifier;
                gamePackage = Application.identifier;
                timestamp = GetTimeStamp();
                string signStr = gamePackage + id + timestamp + Md5Key;
                sign = GetMd5Sign(signStr);
            }
        }

        protected class CGRedPackReport : CGBase
        {
            public string id;
            public string gamePackage;
            public bool gainOperate;
            public int totalMoney;
            public int gainMoney;
            public long timestamp;
            public string sign;
            public CGRedPackReport(bool _gainOperate, int _totalMoney, int _gainMoney)
            {
                path = "redPackReport";
                id = NetworkManager.GetUDID() + "-" + Application.identifier;
                gamePackage = Application.identifier;
                gainOperate = _gainOperate;
                totalMoney = _totalMoney;
                gainMoney = _gainMoney;
                timestamp = GetTimeStamp();
                // gainOperate is written via bool.ToString, so it contributes "True" or "False" to
                // the signed string.
                string signStr = gamePackage + id + gainOperate.ToString() + totalMoney + gainMoney + timestamp + Md5Key;
                sign = GetMd5Sign(signStr);
                LogManager.LogError("New RedPacket CGRedPackReport->" + _totalMoney + " _gainMoney" + _gainMoney);
            }

        }
        #endregion

        #endregion
        /// <summary>
        /// Set by RequestCashRecord to decide whether the next record reply opens a panel.
        /// </summary>
        bool isDrawCashView = false;
        RedPacketListener redPacketListener;
        DeviceInfo deviceInfo;
        /// <summary>
        /// Mirrors the server's redPackExist flag from the most recent info, rand or gain reply,
        /// and selects which entry button RefreshState shows.
        /// </summary>
        public bool isHaveRedCash = false;
        public bool isHaveDrawRecord = false;
        /// <summary>
        /// True while an open tap is waiting for its gain reply; it is cleared by the gain reply,
        /// the timeout in WaitOpenHandler or a clicked ShowWaitOpen.
        /// </summary>
        public bool IsClickOpen;
        /// <summary>
        /// Time the current packet was last announced; CheckRedPacket compares it against
        /// waitOpenTriggerInterval.
        /// </summary>
        DateTime currRedTriggerTimer;

        /// <summary>
        /// Invoked once when a red-packet popup closes, then set to null.
        /// </summary>
        public Action CloseRedEnvelopeAction;
    }
}
