/*
 * Returns cell information as text by asking the current activity's telephony manager for every
 * visible cell and joining their string forms. GetCellLocation always returns an empty string.
 */
using Java.Lang;

using System;

namespace NORVARIO.SelfCare.App.Droid.Services
{
    public class CellTowerInfo : NORVARIO.SelfCare.App.Services.ICellTowerInfo
    {
        public string GetCellInfo()
        {
            try
            {
                var telephonyManager = (Android.Telephony.TelephonyManager)Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.GetSystemService(Android.Content.Context.TelephonyService);
                var cellInfo = telephonyManager.AllCellInfo;
                // A null cell list and any exception thrown while reading it both end with an
                // empty string.
                if (cellInfo == null)
                {
                    return string.Empty;
                }
                StringBuilder res = new StringBuilder();
                foreach (Android.Telephony.CellInfo item in cellInfo)
                {
                    // Entries are appended with no separator, so several cells come out as one run
                    // of text.
                    res.Append(item?.ToString());
                }
                return res.ToString();
            }
            catch (System.Exception)
            { }
            return string.Empty;
        }
        public string GetCellLocation()
        {
            return string.Empty;
        }
    }
}
