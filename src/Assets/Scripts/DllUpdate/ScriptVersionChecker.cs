/*
 * Polls a server for a script version and, when that version exceeds CurrentVersion, downloads an
 * LZMA-compressed script, unpacks it to ScriptsData.dat in the storage folder and writes a config
 * file beside it. It then asks the player to restart on the next switch to normal level mode.
 * _isloading blocks new polls and comparisons while a download is pending, and _errorTimes counts
 * failed downloads and saves, quitting the app once it exceeds five. Polling runs through
 * InvokeRepeating, which every scene load cancels, so CheckCodeVerion must be called again
 * afterwards. At startup Awake checks the config counter and, on failure, deletes both files and
 * restarts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using Assets.Scripts.UI;
using Assets.Scripts.UI.Base;
using Assets.Scripts.UI.Forms.Main;
using Assets.Scripts.UI.Tips;
using LitJson;
using SevenZip;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.DllUpdate
{
    /// <summary>
    /// 一个简易的脚本代码更新器。
    /// </summary>
    public class ScriptVersionChecker : MonoBehaviourSingleton<ScriptVersionChecker>
    {
        //随着脚本修改该值
        public const int CurrentVersion = 68;

        private bool _isloading;
        private string _url;
        /// <summary>
        /// Never reset after Awake; each failed download or save adds one, and a download started
        /// while it exceeds 5 quits instead.
        /// </summary>
        private int _errorTimes;

        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
            SceneManager.sceneLoaded += OnSceneChanged;
            _errorTimes = 0;
            _isloading = false;
            // Fails only when the config has fewer than three lines or a zero counter; a missing
            // config passes.
            if (!IsScriptPassIdentify())
            {
                DeleteScript();
                PayControl.Instance.RestartApplication();
            }
        }

        //切换场景以后取消掉定时器
        private void OnSceneChanged(Scene scene, LoadSceneMode mode)
        {
            CancelInvoke();
        }

        public void SetServerUrl(string url)
        {
            _url = url;
        }

        //简易的版本对比
        public bool CompareVersion(int version)
        {
            // Example: with CurrentVersion 68, a server value of 69 returns true and 68 returns
            // false; any value returns false during a download.
            return !_isloading && CurrentVersion < version;
        }

        public void DownLoadDll(Action<int> callBack)
        {
            // Also stops the polling timer; within this class only CheckCodeVerion starts it
            // again.
            CancelInvoke();
            StartCoroutine(DownLoadScript(callBack));
        }

        private System.Collections.IEnumerator DownLoadScript(Action<int> callBack)
        {
            PayControl.Instance.RefreshSdCardSize();
            _isloading = true;
            //下载或保存失败太多次就提示并退出
            if (_errorTimes > 5)
            {
                // The tip is scheduled 3 s out, so it appears before the quit 5 s in.
                Invoke("ShowFailedTip", 3f);
                yield return new WaitForSeconds(5f);
                Application.Quit();
                yield break;
            }

            WWW www = new WWW(_url);
            yield return www;

            if (www.isDone)
            {
                //回调可能马上开始新的下载，所以要先清掉
                _isloading = false;
                if (string.IsNullOrEmpty(www.error))
                {
                    // Result codes: 0 means saved, 2 means downloaded but not saved, 1 means the
                    // download failed; OnDllDownLoadBack retries on both 1 and 2.
                    if (SaveAssets(www.bytes))
                    {
                        callBack(0);
                    }
                    else
                    {
                        // StartCoroutine runs the retry up to its first yield at once, so the
                        // retry's failure check sees the count before this increment.
                        callBack(2);
                        _errorTimes += 1;
                    }

                    //判断是否拿到了合法的ExternalFilePath
                    if (string.IsNullOrEmpty(PayControl.ExternalFilePath) || !PayControl.ExternalFilePath.Equals(Application.persistentDataPath))
                    {
                        // Only logged: the save has already gone to whichever folder GetFilePath
                        // chose.
                        Debug.LogError("ExternalFilePath:" + PayControl.ExternalFilePath + " Application.persistentDataPath:" + Application.persistentDataPath);
                    }
                }
                else
                {
                    //下载失败的话就再次下载
                    Debug.LogError("下载dll失败！url:" + _url + " 错误：" + www.error);
                    callBack(1);
                    _errorTimes += 1;
                }
            }
        }

        private void ShowFailedTip()
        {
            MonoBehaviourSingleton<TipControl>.Instance.Tip_Login("数据更新失败");
        }

        private void Restart()
        {
            PayControl.Instance.RestartApplication();
        }

        private bool SaveAssets(byte[] bytes)
        {
            string fullFilePath = GetFilePath() + "/ScriptsData.dat";
            // The old file is removed first, so a failed decompression leaves no earlier script
            // behind.
            if (File.Exists(fullFilePath))
            {
                File.Delete(fullFilePath);
            }

            try
            {
                SevenZip.LZMA.DeCompress(bytes, fullFilePath);
                FileInfo fileInfo = new FileInfo(fullFilePath);
                // The config gets four lines: last write time in milliseconds since the Unix
                // epoch, file length, a counter starting at 0, and the app version.
                // IsScriptPassIdentify reads the counter from the third line.
                WriteConfig(((fileInfo.LastWriteTimeUtc - new DateTime(1970, 1, 1, 0, 0, 0)).TotalMilliseconds)
                            + "\n" + fileInfo.Length + "\n" + 0 + "\n" + Application.version);
                return true;
            }
            catch (Exception e)
            {
                // The storage tip appears only when the compressed size exceeds SdCardSize, which
                // is refreshed when the download starts.
                if (bytes.Length > PayControl.SdCardSize)
                {
                    MonoBehaviourSingleton<TipControl>.Instance.Tip_Login("存储空间不足，请清理！！！");
                }

                Debug.LogError(e);
                return false;
            }
        }

        /// <summary>
        /// Removes the script and its config; files that are missing are skipped.
        /// </summary>
        public void DeleteScript()
        {
            string fullFilePath = GetFilePath() + "/ScriptsData.dat";
            if (File.Exists(fullFilePath))
            {
                File.Delete(fullFilePath);
            }

            fullFilePath = GetFilePath() + "/config";
            if (File.Exists(fullFilePath))
            {
                File.Delete(fullFilePath);
            }
        }

        public void CheckCodeVerion()
        {
            CancelInvoke();
            // The first poll comes after 10 s, then one every 60 s; the CancelInvoke before it
            // keeps repeated calls from stacking timers.
            InvokeRepeating("RequestCodeVerion", 10f, 60.0f);
        }

        private void RequestCodeVerion()
        {
            if (!_isloading)
            {
                ConnectServer.Instance.GetServerCodeVersion(OnServerCodeVersionBack);
            }
        }

        private void OnServerCodeVersionBack(int code, JsonData data)
        {
            try
            {
                // Nonzero codes are ignored and the next poll tries again; a data value that is
                // not an int throws and is logged by the catch.
                if (code != 0)
                    return;
                if (CompareVersion((int)data[0]))
                {
                    DownLoadDll(OnDllDownLoadBack);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Exc:" + e.Message + " data:" + data.ToJson());
            }
        }

        private void OnDllDownLoadBack(int code)
        {
            switch (code)
            {
                case 0:
                    // Success waits for a game mode change before prompting. Both failure codes
                    // retry at once, bounded by the _errorTimes limit.
                    MonoBehaviourSingleton<GameManager>.Instance.OnGameModeChanged += CheckRestart;
                    break;
                case 1:
                    DownLoadDll(OnDllDownLoadBack);
                    break;
                case 2:
                    DownLoadDll(OnDllDownLoadBack);
                    break;
            }
        }

        /// <summary>
        /// 重启时，有两处检查点，
        /// 1、进入游戏的时候，此检查点处理掉登录时成功请求编码的情况
        /// 2、App在游戏内部，进入mainForm的时候
        /// </summary>
        private void CheckRestart()
        {
            // Other modes keep the subscription. Once in LevelNormal it unsubscribes before
            // looking up the form, so a missing form, or one that is not a UIMainForm, means no
            // prompt.
            if (MonoBehaviourSingleton<GameManager>.Instance.IsInGameMode(Core.Manager.GameMode.LevelNormal))
            {
                MonoBehaviourSingleton<GameManager>.Instance.OnGameModeChanged -= CheckRestart;

                BaseForm form = MonoBehaviourSingleton<UIManager>.Instance.GetForm(UIFormId.UIMainForm);
                if (form)
                {
                    UIMainForm mainForm = form as UIMainForm;
                    if (mainForm != null)
                    {
                        // When IsDiscover is set the prompt waits for OnEnterMainForm; otherwise
                        // it shows now.
                        if (!mainForm.IsDiscover)
                        {
                            RestartInGame();
                        }
                        else
                        {
                            mainForm.OnEnterMainForm += RestartInGame;
                        }
                    }
                }
            }
        }

        private void RestartInGame()
        {
            Action onOKClick = Restart;
            Action onCancelClick = Restart;
            // Both buttons restart, so answering the dialog either way restarts the app.
            MonoBehaviourSingleton<UIManager>.Instance.ShowForm(UIFormId.UIConfirmForm, GameConst.StringRestartApp, onOKClick, onCancelClick);
        }

        /// <summary>
        /// 获取文件路径
        /// </summary>
        /// <returns></returns>
        private string GetFilePath()
        {
            // Falls back to persistentDataPath when ExternalFilePath is null or empty.
            if (string.IsNullOrEmpty(PayControl.ExternalFilePath))
            {
                return Application.persistentDataPath;
            }

            return PayControl.ExternalFilePath;
        }

        private bool IsScriptPassIdentify()
        {
            // With no config it passes after removing any stray script, and fewer than three lines
            // fails. Example: a counter of 2 is written back as 1 and passes, then 1 becomes 0 and
            // passes, then 0 fails. A non-numeric third line makes int.Parse throw.
            List<string> configInfoList = ReadConfig();
            if (configInfoList == null)
            {
                DeleteScript();
                return true;
            }

            if (configInfoList.Count < 3)
            {
                return false;
            }

            int blackCount = int.Parse(configInfoList[2]);
            if (blackCount > 0)
            {
                blackCount--;
                // Rewrites all four lines, stamping the current Application.version.
                WriteConfig(configInfoList[0] + "\n" + configInfoList[1] + "\n" + blackCount + "\n" + Application.version);
                return true;
            }

            return false;
        }

        private void WriteConfig(string buildString)
        {
            string fullFilePath = GetFilePath() + "/config";
            FileStream fs;
            if (!File.Exists(fullFilePath))
            {
                fs = File.Create(fullFilePath);
            }
            else
            {
                // FileMode.Create truncates the file, so the new text fully replaces the old.
                fs = File.Open(fullFilePath, FileMode.Create);
                fs.Seek(0, SeekOrigin.Begin);
            }

            try
            {
                byte[] contentData = System.Text.Encoding.UTF8.GetBytes(buildString);
                fs.Write(contentData, 0, contentData.Length);
            }
            finally
            {
                // Closed in finally, so the handle is released even if the write throws.
                fs.Close();
            }
        }

        private List<string> ReadConfig()
        {
            string fullFilePath = GetFilePath() + "/config";
            if (File.Exists(fullFilePath))
            {
                StreamReader streamReader = new StreamReader(fullFilePath, Encoding.UTF8);
                string line = null;
                List<string> strings = new List<string>();
                // An empty file gives an empty list, which fails the three-line check.
                while ((line = streamReader.ReadLine()) != null)
                {
                    strings.Add(line);
                }

                streamReader.Close();

                return strings;
            }

            return null;
        }
    }
}
