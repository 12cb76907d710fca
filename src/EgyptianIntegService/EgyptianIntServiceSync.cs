/*
 * Decides whether an export run is due and runs it. EgyptianServiceIntSync reads the last
 * successful run time from a JSON history file, adds the configured interval, and only when that
 * moment has passed and the time check on the current time passes calls CallPack, then passes flag
 * ExportFlag on success or 2 on failure to the history writer. CallPack builds a SQL connection
 * string from the second settings entry, hands the connection, path, logger, user info and token
 * to static fields of EgyptianIntServiceQuery and EgyptianIntServiceApi, then authenticates, reads
 * issuer and bills, sends them and updates statuses in that order. All state here is static and
 * shared between calls.
 */
using ClassLibrary;
using CreatePacket;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace EgyptianIntegService
{
    public class EgyptianIntServiceSync
    {
        /// <summary>
        /// Never assigned in this class, so it stays 0 and serves both as CallPack's flag and as
        /// the success flag written to the history file.
        /// </summary>
        private static int ExportFlag = 0;
        private static JsonFileHandeling JsonFileHandeling = new JsonFileHandeling();
        /// <summary>
        /// Every normal path reassigns this before the due-time check, but if reading or
        /// deserializing throws, the catch writes whatever object the previous call left here.
        /// </summary>
        private static SynchTimeInfo SynchTimeInfoObj = new SynchTimeInfo();
        private static string JsonData = "";

        public static async Task<bool> EgyptianServiceIntSync(UserInfoDTO UserInfoobj,string EgyptHistoryFilePath,string CurrentPath, Microsoft.Extensions.Logging.ILogger _logger)
        {
            bool ok = false;
            try
            {
                if (System.IO.File.Exists(EgyptHistoryFilePath))
                {
                    JsonData = JsonFileHandeling.ReadFile(_logger, EgyptHistoryFilePath);
                    if (!string.IsNullOrEmpty(JsonData))
                    {
                        // A plain substring test on the raw text; any file without that key, like
                        // a missing or empty one, starts from a fresh SynchTimeInfo.
                        if (JsonData.Contains("SuccessExportLastRunTime"))
                            SynchTimeInfoObj = JsonConvert.DeserializeObject<SynchTimeInfo>(JsonData);
                        else
                        {
                            SynchTimeInfoObj = new SynchTimeInfo();
                        }

                    }
                    else
                    {
                        SynchTimeInfoObj = new SynchTimeInfo();
                    }
                }
                else
                {
                    SynchTimeInfoObj = new SynchTimeInfo();
                }

                var dateTime = SynchTimeInfoObj.SuccessExportLastRunTime;

                #region export
                // Index 1 requires at least two settings entries; fewer throws into the catch,
                // which writes flag 2. Example: last run 10:00, ExportTime 1, interval 2 gives a
                // due time of 12:00. Any value outside 0 to 3 leaves the last run time unchanged.
                switch (UserInfoobj.SettingInfoList[1].FormInfo.ExportTime)
                {
                    case 0://Mins
                        dateTime = dateTime.AddMinutes(UserInfoobj.SettingInfoList[1].FormInfo.ExportSyncInterval);
                        break;
                    case 1://Hours
                        dateTime = dateTime.AddHours(UserInfoobj.SettingInfoList[1].FormInfo.ExportSyncInterval);
                        break;
                    case 2://days
                        dateTime = dateTime.AddDays(UserInfoobj.SettingInfoList[1].FormInfo.ExportSyncInterval);
                        break;
                    case 3://Months
                        dateTime = dateTime.AddMonths(UserInfoobj.SettingInfoList[1].FormInfo.ExportSyncInterval);
                        break;

                }

                var now = DateTime.Now;

                bool inSyncWindow = Utility.CompareDateTime(now, UserInfoobj.SettingInfoList[1].FormInfo.ExportStartTime, UserInfoobj.SettingInfoList[1].FormInfo.ExportEndTime);

                // When either condition fails, nothing is written and ok stays false, so false
                // means either not due or failed.
                if (now > dateTime && inSyncWindow)
                {
                    ok = await CallPack(_logger,CurrentPath, ExportFlag, UserInfoobj);

                    // A failed CallPack writes flag 2, as the catch below does.
                    JsonFileHandeling.Write(_logger,ok ? ExportFlag : 2, EgyptHistoryFilePath, SynchTimeInfoObj);
                }
                #endregion


            }
            catch (Exception ex)
            {
                JsonFileHandeling.Write(_logger,2, EgyptHistoryFilePath, SynchTimeInfoObj);
                _logger.LogError(ex.Message);

            }
            return ok;
        }


        // Run EGypt 
        public static async Task<bool> CallPack(Microsoft.Extensions.Logging.ILogger _logger, string CurrentPath, int Flag,UserInfoDTO UserInfoobj)
        {
            // This is set to false when the run fails with an exception.
            bool ok = true;
            string connetionString = "";
            SqlConnection connection = null;
            try
            {
                // The stored password is cipher text and is decrypted before it goes into the
                // connection string.
                string DecryptPassWord = CryptographyClassLibrary.Cryptography.DecryptCipherTextToPlainText(UserInfoobj.SettingInfoList[1].FormInfo.Password);

                string WindowsAuthintication = "false";

                // The two strings differ only in Integrated Security; when it is true, SqlClient
                // uses the Windows account and ignores the User ID and Password. Connect Timeout=0
                // makes connection attempts wait without a limit.
                if (UserInfoobj.SettingInfoList[1].FormInfo.ConnectionType == true)
                {
                    WindowsAuthintication = "true";
                    connetionString = "Data Source=" + UserInfoobj.SettingInfoList[1].FormInfo.Servername + ";Initial Catalog=" + UserInfoobj.SettingInfoList[1].FormInfo.DbSql + ";Integrated Security=" + WindowsAuthintication + ";Persist Security Info=false" +
                                     ";User ID=" + UserInfoobj.SettingInfoList[1].FormInfo.Username + ";Password= '" + DecryptPassWord + "'" +
                                     " ;Max Pool Size = 80;Packet Size=4096; Connect Timeout=0; MultipleActiveResultSets=True;";
                }
                else
                {
                    connetionString = "Data Source=" + UserInfoobj.SettingInfoList[1].FormInfo.Servername + ";Initial Catalog=" + UserInfoobj.SettingInfoList[1].FormInfo.DbSql + ";Integrated Security=" + WindowsAuthintication + ";Persist Security Info=false" +
                                      ";User ID=" + UserInfoobj.SettingInfoList[1].FormInfo.Username + ";Password= '" + DecryptPassWord + "'" +
                                     " ;Max Pool Size = 80;Packet Size=4096; Connect Timeout=0; MultipleActiveResultSets=True;"; 
                }

                // The connection is not opened in this method; it is closed at the end of the try
                // or in the catch.
                connection = new SqlConnection(connetionString);

                // These static fields must be set before ApiAuth and the queries run, since both
                // classes read them from there.
                EgyptianIntServiceQuery.connection = connection;
                EgyptianIntServiceQuery.CurrentPath = CurrentPath;

                EgyptianIntServiceApi._logger = EgyptianIntServiceQuery._logger = _logger;

                EgyptianIntServiceApi.UserInfoobj = EgyptianIntServiceQuery.UserInfoobj = UserInfoobj ;

                var result = await EgyptianIntServiceApi.ApiAuth();

                // An empty token skips all further steps but throws nothing, so ok stays true and
                // the caller records a success.
                if (result != "")
                {
                    EgyptianIntServiceApi.Token = EgyptianIntServiceQuery.Token = result;

                    _logger.LogInformation("before GetIssuerInfo ");

                    EgyptianIntServiceQuery.issuerrec = EgyptianIntServiceQuery.GetIssuerInfo();
                    _logger.LogInformation("after GetIssuerInfo ");
                    _logger.LogInformation("before  GetBillsInfo ");

                    // When GetBillsInfo returns false, only SendBills is skipped; UpdateStatus
                    // below still runs.
                    if (EgyptianIntServiceQuery.GetBillsInfo())
                    {
                        _logger.LogInformation("after GetBillsInfo ");

                        _logger.LogInformation("before  SendBills ");
                        // The submission and receipt lists are taken from static fields of the
                        // query class.
                        await EgyptianIntServiceApi.SendBills(EgyptianIntServiceQuery.documentsubmissions_List, EgyptianIntServiceQuery.ReceiptDocumentData_List, CurrentPath);
                        _logger.LogInformation("after SendBills ");


                    }
                    else
                    {
                        _logger.LogError("after GetBillsInfo faild");
                    }
                    _logger.LogInformation("before  UpdateStatus ");

                    await EgyptianIntServiceQuery.UpdateStatus();
                    _logger.LogInformation("after UpdateStatus ");


                }
                else
                {
                    _logger.LogInformation("ejept AuthToken is empty ");

                }
                connection.Close();

            }
            catch (Exception ex)
            {
                _logger.LogError("ejept CallPack" + ex.Message);
                // The null check covers exceptions thrown before the connection is created, such
                // as from decrypting the password.
                connection?.Close();
                // This false makes the caller pass flag 2 to the history writer.
                ok = false;

            }
            return ok;
        }
    }
}
