/*
 * Starts the built app in a child process, waits until it answers, and gives the HTTP tests
 * helpers to open sessions, GET pages and POST forms. The constructor picks a free loopback port
 * and walks up from the test output folder to the directory holding the start script. It runs that
 * script with bash, passing the port in PORT, then polls the root until it returns 200. Through
 * AppCollection, xUnit builds one AppServer for all test classes marked [Collection("app")] and
 * disposes it after them, which kills the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace DORRERA.Web.Tests
{
    /// <summary>
    /// Serves the built app with the README's ./start on a free loopback port for the HTTP tests.
    /// </summary>
    public class AppServer : IDisposable
    {
        readonly Process _process;
        public readonly Uri BaseAddress;

        public AppServer()
        {
            // Listening on port 0 makes the OS assign a free port; the listener is stopped at once
            // so the app can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BaseAddress = new Uri("http://127.0.0.1:" + port + "/");

            var root = AppDomain.CurrentDomain.BaseDirectory;
            // BaseDirectory ends with a slash, so the slash is trimmed before GetDirectoryName;
            // otherwise "/a/b/" would give "/a/b" again and the loop would never climb.
            while (!File.Exists(Path.Combine(root, "start")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            var start = new ProcessStartInfo("bash", "start") { WorkingDirectory = root, UseShellExecute = false };
            start.EnvironmentVariables["PORT"] = port.ToString();
            _process = Process.Start(start);

            // Polls up to 120 times, one second apart. A refused connection surfaces from .Result
            // as an AggregateException and is swallowed; a non-OK status also just retries.
            for (var tries = 0; tries < 120; tries++)
            {
                try
                {
                    if (NewSession().GetAsync("").Result.StatusCode == HttpStatusCode.OK) return;
                }
                catch (AggregateException)
                {
                }
                Thread.Sleep(1000);
            }
            throw new TimeoutException("The app did not answer at " + BaseAddress);
        }

        /// <summary>
        /// A client with its own cookies, so its first request starts a new, freshly seeded session.
        /// </summary>
        public HttpClient NewSession()
        {
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer() };
            return new HttpClient(handler) { BaseAddress = BaseAddress, Timeout = TimeSpan.FromMinutes(2) };
        }

        public static string Get(HttpClient client, string url)
        {
            return client.GetStringAsync(url).Result;
        }

        /// <summary>
        /// Posts the form, follows the redirect and returns the page it leads to.
        /// </summary>
        public static string Post(HttpClient client, string url, params string[] namesAndValues)
        {
            var fields = new List<KeyValuePair<string, string>>();
            // Arguments are read as name, value pairs. With none, an empty form is posted, as the
            // Delete tests do.
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                fields.Add(new KeyValuePair<string, string>(namesAndValues[i], namesAndValues[i + 1]));
            }
            // HttpClientHandler follows redirects by default, so EnsureSuccessStatusCode and the
            // returned body apply to the page the redirect leads to.
            var response = client.PostAsync(url, new FormUrlEncodedContent(fields)).Result;
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsStringAsync().Result;
        }

        public void Dispose()
        {
            // Sends the default kill signal and waits up to ten seconds for the script to exit.
            Process.Start("kill", _process.Id.ToString()).WaitForExit();
            _process.WaitForExit(10000);
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppServer>
    {
    }
}
