/*
 * Reads and writes string settings in the XML file config/setting.ini under the start directory,
 * stored as setting/funNode/key elements whose text is the value. The constants are section and
 * key names for callers. Each call reloads the file, and a write saves at once. It also hashes
 * strings to hex MD5 and can install a process-wide certificate check.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;
namespace 酒店叫醒系统
{
    class MyUntil
    {
        private static string path = Application.StartupPath;
        public const string agcControlNode = "agc";
        public const string echoControlNode = "echo";
        public const string noiseSupNode = "noise";
        public const string enable = "enable";
        public const string mode = "mode";

        public static void setXmlFileValue(string funNode, string key, string value)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the loader from fetching external entities or DTDs.
            doc.XmlResolver = null;
            doc.Load(path + "/config/setting.ini");
            XmlNode node = doc.SelectSingleNode("setting");
            XmlNode child = node.SelectSingleNode(funNode);
            // Missing section or key elements are created, so a write works for a key never stored
            // before.
            if (child == null) child = doc.CreateElement(funNode);
            XmlNode childkey = child.SelectSingleNode(key);
            if (childkey == null) childkey = doc.CreateElement(key);
            childkey.InnerText = value;
            // AppendChild moves an existing node to the end of its parent, so stored values
            // survive but may be reordered.
            child.AppendChild(childkey);
            node.AppendChild(child);
            doc.Save(path + "/config/setting.ini");

        }
        public static string getXmlFileValue(string funNode, string key)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path + "/config/setting.ini");
            XmlNode node = doc.SelectSingleNode("setting");
            XmlNode child = node.SelectSingleNode(funNode);
             if (child!=null )
            {
                XmlNode childkey = child.SelectSingleNode(key);
                if (childkey != null)
                    return childkey.InnerText;
            }
            // Null means the section or key is absent.
            return null;
        }
        public static String MD5Encrypt(String source)
        {
            var provide = System.Security.Cryptography.MD5.Create();
            var buffer = provide.ComputeHash(Encoding.Default.GetBytes(source));
            var sb = new StringBuilder();
            // Each of the 16 hash bytes becomes two uppercase hex digits, giving 32 characters.
            for (int i = 0; i < buffer.Length; i++)
            {
                sb.Append(buffer[i].ToString("X2"));
            }
            return sb.ToString();
        }
        public void setCertificateValidationCallBack()
        {
            // The setting is static, so it governs every later HTTPS request in the process.
            ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CertificateValidationResult);
        } 
        public bool CertificateValidationResult(Object obj, X509Certificate cer, X509Chain chain, SslPolicyErrors error) { return error == SslPolicyErrors.None; }
    }
}
