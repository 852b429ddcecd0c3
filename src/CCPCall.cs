/*
 * Holds the account settings that callers fill in before making REST requests. The private
 * constructor leaves the static instance as the only CCPCall, so every caller shares one
 * ConfigInfo.
 */
using System;

namespace 酒店叫醒系统
{
    /// <summary>
    /// 云通讯平台的账号配置，由调用方填写
    /// </summary>
    class CCPCall
    {
        public static readonly CCPCall instance = new CCPCall();

        /// <summary>
        /// 主账号、子账号、应用ID及REST服务器地址
        /// </summary>
        public ConfigInfo configInfo = new ConfigInfo();

        private CCPCall()
        {
        }
    }

    /// <summary>
    /// REST请求所用的账号信息
    /// </summary>
    class ConfigInfo
    {
        public String main_account;

        public String main_token;

        public String sub_account;

        public String sub_token;

        public String rest_IP;

        public String port;

        public String app_id;
    }
}
