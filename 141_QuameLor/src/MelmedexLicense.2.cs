using System;
using System.Collections.Generic;

// The licence glue as the License class calls it. MelmedexLicense.cs (left out) is another version of
// it, built on the native licence clients (Module1's elvavex and lc_* entry points), which no file
// declares and no library named provides. No licence client or server is rebuilt here: with no client
// every check and checkout is refused, as MelmedexLicense.cs answers when it has no client.
namespace QuameLor
{
    public partial class MelmedexLicense
    {
        /// <summary>
        /// Static, so every instance shares one id and the last SetLicenseID call wins.
        /// </summary>
        public static string LicenseId = null;

        public void SetLicenseID(String licenseID)
        {
            LicenseId = licenseID;
        }

        // Teaching use: an academic logo on a licence that is not a student's.
        public bool IsTeaching()
        {
            return HasAcademicLogo() && !IsStudent();
        }

        public String GetCustomerNumber()
        {
            return String.Empty;
        }

        public bool Init(bool discovery)
        {
            return false;
        }

        public void RCInit()
        {
        }

        public void DoEgress(string name)
        {
        }

        public void SetLicenseMode(string mode)
        {
        }

        public void SetLicenseServer(int port, string server)
        {
        }

        public bool CheckLicense(string licenseKey, bool hard)
        {
            return false;
        }

        public List<bool> CheckLicenseList(List<string> licenseList)
        {
            List<bool> result = new List<bool>();
            foreach (string licenseKey in licenseList)
            {
                result.Add(CheckLicense(licenseKey, false));
            }
            return result;
        }

        public bool CheckOutSingle(string licenseKey)
        {
            return CheckOutSingle(licenseKey, 1, false, true);
        }

        public bool CheckOutSingle(string licenseKey, int count, bool primary, bool hard)
        {
            return false;
        }

        /// <summary>
        /// Checks out the first key of the list that can be had; the key taken, or null when none.
        /// </summary>
        public string CheckOutBulk(List<string> licenseKeys, bool primary, bool hard)
        {
            foreach (string licenseKey in licenseKeys)
            {
                if (CheckOutSingle(licenseKey, 1, primary, hard))
                {
                    return licenseKey;
                }
            }
            return null;
        }

        public bool CheckInLicense(string licenseKey)
        {
            return false;
        }

        public bool CheckOutACLE(bool retry)
        {
            return false;
        }

        public void CheckInACLE()
        {
        }

        public bool UsingACLE()
        {
            return false;
        }

        /// <summary>
        /// The primary licence key checked out, or null when none is.
        /// </summary>
        public string GetPrimaryLicenseStr()
        {
            return null;
        }

        public bool IsAcademic()
        {
            return false;
        }

        public bool HasAcademicLogo()
        {
            return false;
        }

        public bool IsStudent()
        {
            return false;
        }

        public bool IsFunctionalityLimited()
        {
            return false;
        }

        public bool IsSharingContextPresent()
        {
            return sharingContexts.Count > 0;
        }

        public bool CreateSharingContext(int productCode, List<KeyValuePair<string, int>> features)
        {
            return false;
        }

        public bool RemoveSharingContext(int productCode)
        {
            return sharingContexts.Remove(productCode);
        }

        public List<string> RetrieveSharingContextEnvVars(int productCode)
        {
            return new List<string>();
        }

        private void ClearSharingContexts()
        {
            sharingContexts.Clear();
        }

        // The sharing contexts created through this client.
        private readonly List<int> sharingContexts = new List<int>();
    }
}

// The FLEX licence glue as the License class calls it (MelmedexLicense.cs, left out, holds another
// version on top of the native FLEX client, whose GetLastError answers FlexErrorCodes). The members
// answer as that client does with no licence: nothing is checked out.
namespace FlexClass
{
    public class FlexUserInfo
    {
        public string m_UserName;
        public string m_Client;

        public FlexUserInfo(string userName, string client)
        {
            m_UserName = userName;
            m_Client = client;
        }
    }

    public partial class FlexBorrowInfo
    {
        public string m_FeatureName;
        public DateTime m_End;
    }

    public partial class Flex
    {
        // The day count GetDaysUntilExpiration gives for a feature the licence does not hold.
        public static int FeatureNotFound = 12345678;

        private string licenseFile;
        private OblaLio.ErrorTypes lastError;

        public void Init()
        {
            licenseFile = null;
            lastError = OblaLio.ErrorTypes.NoError;
        }

        public void DeInit()
        {
            licenseFile = null;
        }

        public bool IsFord()
        {
            return false;
        }

        public bool IsFenveren()
        {
            return false;
        }

        public void SetLicense(string licenseFile)
        {
            this.licenseFile = licenseFile;
        }

        public OblaLio.ErrorTypes GetLastError()
        {
            return lastError;
        }

        public bool Checkout(string feature, string version)
        {
            lastError = OblaLio.ErrorTypes.CheckOutFailed;
            return false;
        }

        public void Checkin(string feature)
        {
        }

        public bool FeatureExists(string featureName)
        {
            return false;
        }

        public int GetMaximumBorrowHours(string featureName)
        {
            return 0;
        }

        public List<FlexUserInfo> GetLicenseUsers(string featureName)
        {
            return new List<FlexUserInfo>();
        }

        public int GetMaximumUsers(string featureName)
        {
            return 0;
        }
    }
}
