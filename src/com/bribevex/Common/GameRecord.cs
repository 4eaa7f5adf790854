/*
 * Keeps three JSON-serialized settings objects (system, account and role) and loads each from
 * PlayerPrefsSystem on demand, writing it back under its own key. System settings use the fixed
 * key below, account settings use the account name, and role settings use the role id as a decimal
 * string. The constructor loads system settings first. The account record then follows
 * System.LastAccount, and the role record can only load or save once RoleId has been set.
 * SaveAccoundInfo is the path that switches accounts and reloads what depends on them, and Save
 * writes all three records.
 */
using UnityEngine;
using com.bribevex.Context.UI;
using IFix.Core;

namespace com.bribevex.Common
{
    /// <summary>
    /// 存储类
    /// </summary>
    public class GameRecord
    {
        /// <summary>
        /// Storage key for system settings only; account and role records take their keys from the
        /// account name and the role id instead.
        /// </summary>
        const string _systemSettingKey = "SystemSetting";
        #region Fields
        /// <summary>
        /// 系统设置
        /// </summary>
        SystemSetting _system = null;

        /// <summary>
        /// 系统设置
        /// </summary>
        public SystemSetting System
        {
            get
            {
                // LoadSystem never leaves _system null, and the constructor already calls it, so
                // after construction this getter just returns the cached object.
                if (_system == null)
                {
                    LoadSystem();
                }
                return _system;
            }
        }

        /// <summary>
        /// 用户设置
        /// </summary>
        AccountSetting _account = null;

        /// <summary>
        /// 用户设置
        /// </summary>
        public AccountSetting Account
        {
            get
            {
                // The account record is looked up by System.LastAccount, so what is read here is
                // always the record of the last saved login.
                if (_account == null && _system != null)
                {
                    LoadAccount(this.System.LastAccount);
                }

                return _account;
            }
        }


        /// <summary>
        /// 角色设置
        /// </summary>
        RoleSetting _role = null;

        /// <summary>
        /// 角色设置
        /// </summary>
        public RoleSetting Role
        {
            get
            {
                // Before RoleId is set, LoadRole logs an error and keeps a blank RoleSetting, so
                // this returns defaults rather than null.
                if (_role == null)
                {
                    LoadRole();
                }

                return _role;
            }
        }

        /// <summary>
        /// -1 means no role selected; LoadRole and SaveRole both stop before touching storage while
        /// it holds this value.
        /// </summary>
        long _roleId = -1;

        public long RoleId
        {
            get { return _roleId; }
            // Every assignment reloads the role from storage, even with the same id, replacing any
            // unsaved changes in the current Role object.
            set
            {
                _roleId = value;

                LoadRole();
            }
        }


        #endregion

        public GameRecord()
        {
            Load();
        }

        /// <summary>
        /// 读取配置
        /// </summary>
        [IDTag(1)]
        void Load()
        {
            LoadSystem();
        }

        [IDTag(1)]
        public void SaveAccoundInfo(string account, string password)
        {
            // Keeps the channel and SDK data of the current account; reading Account here may
            // first load that record under System.LastAccount.
            SaveAccoundInfo(account, password, Account.LastChannel, Account.SDKData);
        }

        [IDTag(0)]
        public void SaveAccoundInfo(string account, string password, string channelID, SDKData sDKData)
        {
            // An empty account name is ignored entirely: no switch, no save.
            if (string.IsNullOrEmpty(account)) return;
            

            if (_system == null)
            {
                LoadSystem();
            }

            // A new name switches accounts. LastAccount is updated, the new account's record
            // replaces the old one without the old one being saved, any loaded role is reloaded
            // for the current RoleId, and red points are cleared.
            if (this.System.LastAccount != account)
            {
                this.System.LastAccount = account;
                LoadAccount(account);

                if (_role != null)
                {
                    LoadRole();
                }

                UIRedPointManager.Instance.Clear();
            }

            // Covers the same-account case where the account record was never loaded.
            if (_account == null)
            {
                LoadAccount(account);
            }

           
            _account.LastPassword = password;
            _account.LastChannel = channelID;
            _account.SDKData = sDKData;
            // The account is written under the key in LastAccount, which now matches the account
            // argument.
            Save();
        }

        /// <summary>
        /// 存储
        /// </summary>
        [IDTag(1)]
        public void Save()
        {
            // Each step returns early when its key is unavailable: SaveAccount when there is no
            // LastAccount, SaveRole while RoleId is -1.
            SaveSystem();
            SaveAccount();
            SaveRole();
        }

        /// <summary>
        /// 读取系统配置
        /// </summary>
        public void LoadSystem()
        { 
            var configStr = Load(_systemSettingKey);
            // A missing or empty stored string, or JSON that does not yield a SystemSetting, falls
            // back to a default-constructed SystemSetting on the next line.
            _system = string.IsNullOrEmpty(configStr) ? null : JsonUtil.ImportFromJsonContent(configStr, typeof(SystemSetting)) as SystemSetting;
            _system = _system ?? new SystemSetting();
        }

        /// <summary>
        /// 存储系统配置
        /// </summary>
        public void SaveSystem()
        {
            if (_system == null) return;

            Save(_systemSettingKey, JsonUtil.ToJson(_system));
        }

        /// <summary>
        /// 读取账户配置
        /// </summary>
        public void LoadAccount(string account)
        {
            // The account name itself is the storage key, e.g. account "abc" is read from key
            // "abc".
            var configStr = Load(account);
            _account = string.IsNullOrEmpty(configStr) ? null : JsonUtil.ImportFromJsonContent(configStr, typeof(AccountSetting)) as AccountSetting;
            _account = _account ?? new AccountSetting();
        }

        /// <summary>
        /// 存储账户配置
        /// </summary>
        public void SaveAccount()
        {
            // LastAccount must be non-empty because it is the key the record is written under.
            if (_account == null || _system == null || string.IsNullOrEmpty(_system.LastAccount)) return;
           
            Save(_system.LastAccount, JsonUtil.ToJson(_account));
        }

        /// <summary>
        /// 读取角色配置
        /// </summary>
        void LoadRole()
        {
            // A blank RoleSetting is created first so Role has a value even when the id check
            // below returns early.
            if (_role == null)
            {
                _role = new RoleSetting();
            }

            if (_roleId == -1)
            {
                LogManager.LogError("LoadRole _roleId is invalid!");
                return;
            }
            
            // Role id 42 is read from key "42". A missing entry resets the role to defaults
            // instead of keeping the previous role's data.
            var configStr = Load(_roleId.ToString());
            if (!string.IsNullOrEmpty(configStr))
            {
                _role = JsonUtil.ImportFromJsonContent(configStr, typeof(RoleSetting)) as RoleSetting;
            }
            else _role = new RoleSetting();
        }

        /// <summary>
        /// 存储角色配置
        /// </summary>
        public void SaveRole()
        {
            if (_roleId == -1)
            {
                // Uses Log rather than LogError because Save calls this every time, including
                // before any role id is set.
                LogManager.Log("SaveRole _roleId is invalid!（可能调用时机太早）");
                return;
            }

            if (_role == null) return;

            Save(_roleId.ToString(), JsonUtil.ToJson(_role));
        }

        /// <summary>
        /// 读取本地存储
        /// </summary>
        [IDTag(0)]
        string Load(string key)
        {
            // A missing key returns GetString's default value, which every loader above checks
            // with string.IsNullOrEmpty.
            return Singleton<PlayerPrefsSystem>.Instance.GetString(key);
        }

        /// <summary>
        /// 存储本地存储
        /// </summary>
        [IDTag(0)]
        void Save(string sKey, string sValue)
        {
            // SetString calls PlayerPrefs.Save by default, so every write here is flushed
            // immediately.
            Singleton<PlayerPrefsSystem>.Instance.SetString(sKey, sValue);
        }

        /// <summary>
        /// Edits the system settings reached through ManagerMediator.GameRecord, then calls this
        /// instance's SaveSystem; omitted name and level arguments are stored as empty strings.
        /// </summary>
        public void SetSystemSettingPlayerInfo(int lastServerId, string playerName = "", string playerLevel = "")
        {

            // Entries are keyed by server id: an existing entry is updated in place, otherwise a
            // new one is added.
            if (ManagerMediator.GameRecord.System.AccountServerInfoList.ContainsKey(lastServerId))
            {
                ManagerMediator.GameRecord.System.AccountServerInfoList[lastServerId].RoleName = playerName;
                ManagerMediator.GameRecord.System.AccountServerInfoList[lastServerId].RoleLevel = playerLevel;
            }
            else
            {
                ManagerMediator.GameRecord.System.AccountServerInfoList.Add(lastServerId,new SystemSetting.AccountServerData(playerName,playerLevel));
            }
            
            SaveSystem();

        }
    }
}
