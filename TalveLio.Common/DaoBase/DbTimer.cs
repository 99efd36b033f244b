/*
 * Measures elapsed seconds since Start and reports a timeout once they exceed a limit. The debug
 * limit applies when it is positive; otherwise ConnectTimeOut applies, which falls back to 600
 * seconds when set below 1. Each IsTimeOut call restarts the clock.
 */
using System;
namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// SQLのコネクトをタイムアウト検証に使います
    /// </summary>
    public class DbTimer
    {
        // プロパティとしてコネクト　メソッドに開始時間　で十分
        // 実行時間超えたらタイムアウト
        private DateTime mStartTime = DateTime.MinValue;
        
        // DBの接続タイムアウト秒を設定する
        private const int DEF_ConnectTimeOut = 600;
        private int mConnectTimeOut = DEF_ConnectTimeOut;
        
        // デバッグ用の接続タイムアウト秒を設定する
        private int mDebugConnectTimeOut;

        public int ConnectTimeOut
        {
            get
            {
                // Zero or negative settings fall back to the default, e.g. setting 0 reads back as
                // 600.
                if (mConnectTimeOut >= 1)
                {
                    return mConnectTimeOut;
                }
                return DEF_ConnectTimeOut;
            }
            set { mConnectTimeOut = value; }
        }
        public int DebugConnectTimeOut
        {
            get
            {
                return mDebugConnectTimeOut;
            }
            set { mDebugConnectTimeOut = value; }
        }
        
        public void Start()
        {
            mStartTime = DateTime.Now;
        }
        public void ReSet()
        {
            this.Start();
        }

        public bool IsTimeOut()
        {
            
            try
            {
                int time = (int)(DateTime.Now - mStartTime).TotalSeconds;
                bool to = (time > this.ConnectTimeOut);

                // A positive debug limit replaces the normal result entirely, even when it is
                // longer than ConnectTimeOut.
                if (this.DebugConnectTimeOut > 0)
                {
                    to = (time > this.DebugConnectTimeOut);
                }

                // Restarting here means the next check measures from this call, not from the
                // original Start.
                this.ReSet();
                return to;

            }
            catch (Exception)
            {
                // Any failure while measuring is treated as a timeout.
                return true;
            }

        }


       
    }
}
