using System.Collections.Generic;
using System.IO;
using System.Text;

#region File Meta Data
public sealed class WifiProfile
{
    #region Constructor
    public WifiProfile()
    {
    }
    #endregion
    #region Fields
    public string ssid;
    public string password;
    public int recordSize = 70;
    #endregion
    #region Methods
    public byte[] ToBytes()
    {
        try
        {
            List<byte> fileHeaderBytes = new List<byte>();
            if (ssid == null)
                ssid = string.Empty;
            if (password == null)
                password = string.Empty;
            fileHeaderBytes.AddRange(WlanHelpers.CopyUtf8Prefix(ssid, 20));
            fileHeaderBytes.AddRange(WlanHelpers.CopyUtf8Prefix(password, 50));
            byte[] val = new byte[fileHeaderBytes.Count];
            fileHeaderBytes.CopyTo(0, val, 0, fileHeaderBytes.Count);
            return val;
        }
        catch { }
        return null;
    }
    public void ReadFrom(BinaryReader br)
    {
        try
        {
            byte[] ssidBytes = br.ReadBytes(20);
            byte[] passwordBytes = br.ReadBytes(50);
            this.ssid = Encoding.UTF8.GetString(ssidBytes).Replace("\0", "");
            this.password = Encoding.UTF8.GetString(passwordBytes).Replace("\0", "");
        }
        catch { }
    }
    #endregion
}
#endregion
