/*
 * Decides whether a sync run is due and starts it. SyrianServiceIntSync reads the last successful
 * run time from a JSON history file and adds the configured interval in the unit chosen by
 * ExportTime. It calls CallPack only when the current time is past that point and inside the
 * configured window, then writes the history file. CallPack opens a database connection, hands it
 * to SyrianIntServiceQuery through its static field, and runs SyrianIntServiceApi. The static
 * fields keep their values between calls.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using ClassLibrary;
using Newtonsoft.Json;
using System.IO;
using System.Net.Http;
using System.Data.SqlClient;
using System.Linq;
using SyrianIntClassLibrary;

namespace SyrianIntService
{
    public static class SyrianIntServiceSync
    {
        /// <summary>
        /// Never changed here, so the normal path always writes the history with flag 0. The catch
        /// path writes with 2.
        /// </summary>
        static int ExportFlag = 0;
        static JsonFileHandeling JsonFileHandeling = new JsonFileHandeling();
        static SynchTimeInfo SynchTimeInfoObj = new SynchTimeInfo();
        static string JsonData = "";
        public static async Task SyrianServiceIntSync(string SyrianHistoryFilePath, ILogger _logger, JsonSettingInfo JsonSettingInfo)
        {
            try
            {
                if (File.Exists(SyrianHistoryFilePath))
                {
                    JsonData = JsonFileHandeling.ReadFile(_logger, SyrianHistoryFilePath);
                    if (!string.IsNullOrEmpty(JsonData))
                    {
                        // Deserializes only when the text contains that property name. A missing,
                        // empty or unrelated file falls back to a new SynchTimeInfo.
                        if (JsonData.Contains("SuccessExportLastRunTime"))
                        {
                            SynchTimeInfoObj = JsonConvert.DeserializeObject<SynchTimeInfo>(JsonData);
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
                }
                else
                {
                    SynchTimeInfoObj = new SynchTimeInfo();
                }

                DateTime SuccessTime = SynchTimeInfoObj.SuccessExportLastRunTime;

                // For example, with ExportTime 1, an interval of 2 and a last success at 10:00,
                // SuccessTime becomes 12:00. Any other ExportTime value adds nothing.
                switch (JsonSettingInfo.FormInfo.ExportTime)
                {
                    case 0:
                        SuccessTime = SuccessTime.AddMinutes(JsonSettingInfo.FormInfo.ExportSyncInterval);
                        break;
                    case 1:
                        SuccessTime = SuccessTime.AddHours(JsonSettingInfo.FormInfo.ExportSyncInterval);
                        break;
                    case 2:
                        SuccessTime = SuccessTime.AddDays(JsonSettingInfo.FormInfo.ExportSyncInterval);
                        break;
                    case 3:
                      
                        SuccessTime = SuccessTime.AddMonths(JsonSettingInfo.FormInfo.ExportSyncInterval);
                        break;
                    default:
                        break;
                }

                DateTime now = DateTime.Now;
                bool inSyncWindow = Utility.CompareDateTime(now, JsonSettingInfo.FormInfo.ExportStartTime, JsonSettingInfo.FormInfo.ExportEndTime);
                // Both conditions must hold. A run that is overdue but outside the window is
                // skipped and logged below.
                if (now > SuccessTime && inSyncWindow)
                {
                    await CallPack(_logger, ExportFlag, JsonSettingInfo);
                    // Called only after CallPack has completed. CallPack catches its own errors,
                    // so this line is reached even when the sync itself logged failures.
                    JsonFileHandeling.Write(_logger, ExportFlag, SyrianHistoryFilePath, SynchTimeInfoObj);
                }
                else
                {
                    // Logged at error level whenever the run is not due or falls outside the
                    // window.
                    _logger.LogError("توقيت المزامنة لا يشمل التوقيت الحالي  " + now.ToString());
                }
            }
            catch (Exception ex)
            {
                // Any exception in reading, parsing or scheduling still writes the history file,
                // using flag 2.
                JsonFileHandeling.Write(_logger, 2, SyrianHistoryFilePath, SynchTimeInfoObj);
                _logger.LogError(ex.Message);
            }
        }
        public static async Task<bool> CallPack(ILogger _logger, int SyncFlag, JsonSettingInfo JsonSettingInfo)
        {
            // Created up front so the catch can call Close even when DBConnection.SqlConnection
            // throws.
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = DBConnection.SqlConnection(_logger, JsonSettingInfo);
                sqlConnection.Open();
                // Must be assigned before SendAllBillNotSync, because every SyrianIntServiceQuery
                // method uses this static connection.
                SyrianIntServiceQuery.connection = sqlConnection;
                SyrianIntServiceApi syrianIntServiceApi = new SyrianIntServiceApi { JsonSettingInfo = JsonSettingInfo, _logger = _logger };
                await syrianIntServiceApi.SendAllBillNotSync(_logger);
                sqlConnection.Close();
            }
            catch (Exception ex)
            {
                _logger.LogError("callback" + ex.Message);
                sqlConnection.Close();
            }
            // Always returns true, so callers can't tell from the result whether the sync
            // succeeded.
            return true;
        }
    }
}
