/*
 * Buffers log records in one shared queue and uploads them in batches from a background task
 * started by the private constructor. The loop waits until Initialize supplies servers, then
 * dequeues up to 200 records, stamps the machine name on each and submits them. Submission logs in
 * on demand, makes up to ten attempts and rotates through the server list after random delays.
 * DumpFinalLogsTo writes a snapshot of still-queued records without removing them.
 */
using System.Collections.Concurrent;

using XFoundationOpen.Login;
using XFoundationOpen.Models;
using XFoundationOpen.Web;

namespace XFoundationOpen.LogSystem
{
    internal class ClientLogManager
    {
        internal static ClientLogManager Instance { get; } = new ClientLogManager();

        const int BATCH_UPLOAD_LOG_COUNT = 200;
        static XLog logger = new XLog(typeof(ClientLogManager));
        string systemCode, systemPassword;

        ConcurrentQueue<MHLog> logPool = new ConcurrentQueue<MHLog>();
        int activeServerIndex;
        string sessionToken = string.Empty;
        List<string> logServers = new List<string>();

        private ClientLogManager()
        {
            Task.Run(async () =>
            {
                // Polls every 100 ms until Initialize has added at least one server; no upload
                // happens before that.
                while (logServers.Count < 1)
                {
                    await Task.Delay(100);
                }

                while (true)
                {
                    // Any exception in a pass is swallowed, so the loop keeps running.
                    try
                    {
                        if (logPool.Count > 0)
                        {
                            MLogPackage logPackage = new MLogPackage() { SourceSystemCode = systemCode };

                            int batchLogCount = 0;

                            // Caps a batch at 200; e.g. 450 queued records go out as batches of
                            // 200, 200 and 50.
                            while (batchLogCount < BATCH_UPLOAD_LOG_COUNT && logPool.TryDequeue(out MHLog? log))
                            {
                                log.MachineName = Environment.MachineName;
                                logPackage.Logs.Add(log);
                                batchLogCount++;
                            }

                            await SubmitLogsToServer(logPackage);
                        }
                        else
                        {
                            await Task.Delay(500);
                        }
                    }
                    catch
                    {
                    }
                }
            });
        }

        internal void Initialize(string sysCode, string sysPassword, params string[] servers)
        {
            systemCode = sysCode;
            systemPassword = sysPassword;
            logServers.Clear();
            // Null or empty entries are dropped; if none remain, three built-in default servers
            // are used.
            servers.Where(s => !string.IsNullOrEmpty(s)).ToList().ForEach(s => logServers.Add(s));
            if (logServers.Count == 0)
            {
                logServers.Add("http://www.platform.example/");
                logServers.Add("http://www.mirror-one.example/");
                logServers.Add("http://www.mirror-two.example/");
            }

            activeServerIndex = 0;
        }

        private async Task DelayAndTryNextLogServer()
        {
            await Task.Delay(new Random().Next(100, 2000));
            // The delay is 100 to 1999 ms; the index wraps, so with three servers index 2 moves to
            // 0.
            activeServerIndex = (activeServerIndex + 1) % logServers.Count;
            logger.Trace($"Switch to next log server {logServers[activeServerIndex]}");
        }

        private async Task LoginToServer()
        {
            var sysLogin = new BusinessSystemLogin(logServers[activeServerIndex]);
            if (await sysLogin.LoginAsync(systemCode, systemPassword))
            {
                sessionToken = sysLogin.SessionToken;
            }
        }

        private async Task SubmitLogsToServer(MLogPackage postLogRequest)
        {
            if (string.IsNullOrEmpty(sessionToken))
            {
                await LoginToServer();
            }

            int retry = 0;

            // At most ten attempts: a null result counts once via continue, and every other
            // outcome counts once via the increment at the end. After the last attempt the batch,
            // already dequeued, is not put back.
            while (retry < 10)
            {
                try
                {
                    WebApiClient client = new WebApiClient(logServers[activeServerIndex], "api2025/log");
                    client.SetSessionToken(sessionToken);
                    MPostLogResult? result = null;

                    try
                    {
                        result = await client.PostAsync<MPostLogResult>("PostLogs", postLogRequest);
                    }
                    catch (Exception)
                    {
                        // 不做处理，等下一次吧
                    }

                    if (result == null)
                    {
                        await DelayAndTryNextLogServer();
                        retry++;
                        continue;
                    }

                    if (result.Result == EApiResult.Success)
                    {
                        break;
                    }
                    else
                    {
                        // NotLogin logs in again on the same server without delay; other failures
                        // move to the next server.
                        if (result.Result == EApiResult.NotLogin)
                        {
                            await LoginToServer();
                        }
                        else
                        {
                            await DelayAndTryNextLogServer();
                        }
                    }
                }
                catch (Exception logex)
                {
                    // This logger writes into the same queue, so upload errors are themselves
                    // uploaded later.
                    logger.Error(logex);
                    await DelayAndTryNextLogServer();
                }
                retry++;
            }
        }

        internal void AppendLogToQueue(MHLog log)
        {
            logPool.Enqueue(log);
        }

        internal int DumpFinalLogsTo(int maxLogs, string filename)
        {
            try
            {
                List<MHLog> finalLogs = logPool.ToList();
                // Drops from the front, keeping the newest maxLogs; e.g. 250 queued with maxLogs
                // 200 removes the oldest 50. A maxLogs of zero or less writes an empty list.
                while (finalLogs.Count > maxLogs)
                {
                    finalLogs.RemoveAt(0);
                }

                var logContent = XJson.ToJson(finalLogs);

                File.AppendAllText(filename, logContent);
                return finalLogs.Count;
            }
            catch (Exception ex)
            {
                try
                {
                    // Failures are written to a temp file named by XTime.TimeValue, and -1 is
                    // returned.
                    File.AppendAllText(Path.Combine(Path.GetTempPath(), $"{XTime.TimeValue}.log"), ex.Message + Environment.NewLine + ex.StackTrace);
                }
                catch
                {
                    // 先忽略
                }

                return -1;
            }
        }
    }
}
