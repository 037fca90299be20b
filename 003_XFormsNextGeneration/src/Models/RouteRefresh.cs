/*
 * Logs into the backend MQTT broker when the device has network access, waits for a route event or
 * a timeout, and then either installs and persists the new route or falls back to the existing
 * one. Static fields carry state across the asynchronous steps: RefreshRoute creates the
 * completion and cancellation sources, RouteInfoReceived completes them, and LogInEventHandler
 * blocks on the completion source before it acts. Listeners learn that the refresh has ended
 * through ROUTE_REFRESHED_MESSAGE, which the success path, the failure paths, the exception path
 * and the no-network path all send.
 */
using System;
using SqlCache;
using System.Threading.Tasks;
using Xamarin.Forms;
using NextGenerationDataService;
using System.Net;
using XFormsNextGeneration.ViewModels;
using System.Threading;
using Xamarin.Essentials;

namespace XFormsNextGeneration.Models
{
    /// <summary>
    /// Forcibly refresh route from backend and save updated versions in Route database
    /// </summary>
    public class RouteRefresh
    {
        public const string ROUTE_REFRESHED_MESSAGE = "RouteRefreshed";
        /// <summary>
        /// Set by RouteInfoReceived; a non-null value after the wait is the sign that the refresh
        /// succeeded.
        /// </summary>
        private static NGRoute _receivedRoute;
        /// <summary>
        /// Completed with true by a route event, or with false by a null-route event or the
        /// timeout; LogInEventHandler waits on it.
        /// </summary>
        private static TaskCompletionSource<bool> _routeReceivedSource;
        /// <summary>
        /// Cancelled once a route event completes the wait, which makes the pending Task.Delay
        /// throw so the timeout cannot also set a result.
        /// </summary>
        private static CancellationTokenSource _routeCancellationSource;
        private static MQTTCommunications _mQTTCommunications;
        /// <summary>
        /// Start time used only to log how long the refresh took.
        /// </summary>
        private static DateTime _start;

        public async Task RefreshRoute()
        {
            NetworkAccess current = Connectivity.NetworkAccess;

            if ((current == NetworkAccess.Internet) || (current == NetworkAccess.Local))
            {
                Log("Route refresh from backend");

                _start = DateTime.Now;

                // Cleared so a route left over from an earlier refresh cannot be mistaken for a
                // fresh one.
                _receivedRoute = null;

                try
                {
                    Log($"Beginning online log in to MQTT broker at backend: {Globals.EndPoint.URL}:{Globals.EndPoint.Port}");

                    _mQTTCommunications = new MQTTCommunications(Globals.EndPoint, Globals.Settings.ApplicationID);
                    // The handler is attached before login so that a route sent right after login
                    // is not missed.
                    _mQTTCommunications.RaiseRouteEvent += RouteInfoReceived;

                    Log($"Logging in user: {Globals.User.UserName}");

                    // Created before login so RouteInfoReceived always has a source to complete
                    // and a timeout to cancel once the client can raise route events.
                    _routeReceivedSource = new TaskCompletionSource<bool>();
                    _routeCancellationSource = new CancellationTokenSource();
                    var password = await BaseViewModel.GetPassword();

                    await _mQTTCommunications.LogIn(Globals.User.UserName, password, LogInEventHandler, null);
                }
                catch (Exception e)
                {
                    Log($"Error refreshing route: {e.Message}");

                    // Listeners are released even when setup or login throws, so nothing keeps
                    // waiting for a refresh that will not finish.
                    MessagingCenter.Send(this, ROUTE_REFRESHED_MESSAGE);
                }
            }
            else
            {
                MessagingCenter.Send(this, ROUTE_REFRESHED_MESSAGE);
            }
        }

        private void LogInEventHandler(object sender, LogInSuccessEventArgs e)
        {
            if (e.Success)
            {   
                Log($"User {Globals.User.UserName} logged in");

                Globals.RouteUpdated = new TaskCompletionSource<bool>();

                // Timeout task: if the delay runs out before a route arrives, the wait completes
                // with false; cancelling the token makes Delay throw instead, so SetResult is
                // never reached.
                Task.Run(async () => { await Task.Delay(TimeSpan.FromMilliseconds(MQTTCommunications.GETTING_ROUTE_TIMEOUT_MS), _routeCancellationSource.Token); _routeReceivedSource.SetResult(false); });

                // Blocks the login callback's thread until the route event or the timeout
                // completes the source.
                var result = _routeReceivedSource.Task.Result;
                if (_receivedRoute != null)
                {
                    Log($"Route info received; logging out from monitor");

                    var oldRoute = Globals.Route;

                    // The new route is installed first so that Update can compare it against the
                    // saved old route.
                    Globals.Route = _receivedRoute;

                    // The returned task is not awaited, so saving the settings and the route
                    // continues while logout runs.
                    LogOutAsync(_mQTTCommunications);

                    Globals.Settings.LastLoginTime = DateTime.Now;

                    var cache = PersistentStorage.Instance;
                    cache.UpdateUserSetting(Globals.Settings);

                    // Compare with current (old) route and update changed values
                    Globals.Route.Update(oldRoute);

                    // Update database
                    cache.UpdateRoute(Globals.Route);
                    // Cleared after the database write, so the route in memory is marked as
                    // matching what was stored.
                    Globals.Route.Modified = false;

                    Globals.RouteUpdated.SetResult(true);
                    MessagingCenter.Send(this, ROUTE_REFRESHED_MESSAGE);

                    var timeToRefreshRoute = DateTime.Now.Subtract(_start);
                    Log($"Time to refresh route: {timeToRefreshRoute.TotalMilliseconds} ms");
                }
                else
                {
                    // Something didn't go so well. Logout and set route to last sampled one.
                    Log($"Failed to get updated route from backend");

                    LogOutAsync(_mQTTCommunications);

                    // TrySetResult is used here because a waiter may already have been completed.
                    if (Globals.RouteUpdated != null)
                        Globals.RouteUpdated.TrySetResult(false);

                    MessagingCenter.Send(this, ROUTE_REFRESHED_MESSAGE);

                    _routeCancellationSource.Dispose();
                }
            }
            else
            {
                Log($"Failed to login to backend: {_mQTTCommunications.LogInResultInformation()}");

                MessagingCenter.Send(this, ROUTE_REFRESHED_MESSAGE);
            }
        }

        private void RouteInfoReceived(object sender, RouteEventArgs e)
        {
            if (e.Route != null)
            {  
                _receivedRoute = e.Route;
                // TrySetResult succeeds only for the first completion, so the cancellation is
                // skipped if the timeout or an earlier event already won.
                if (_routeReceivedSource.TrySetResult(true))
                    _routeCancellationSource.Cancel();
            }
            else
            {
                try
                {
                    // SetResult throws when the source is already completed; the catch below
                    // absorbs that for repeated or late null routes.
                    _routeReceivedSource.SetResult(false);
                    _routeCancellationSource.Cancel();

                    Log($"Error refeshing route info: {e.Status}");
                }
                catch (Exception)
                {
                    // Do nothing; if the backend sends null route twice
                }
            }
        }

        private async Task LogOutAsync(MQTTCommunications _mQTTCommunications)
        {
            if (_mQTTCommunications != null && _mQTTCommunications.ClientConnected())
            {
                Log($"Logging out from MQTT monitor");

                // Unsubscribes before logging out so late route events stop reaching this
                // instance; nothing happens when the client is not connected.
                _mQTTCommunications.RaiseRouteEvent -= RouteInfoReceived;
                await _mQTTCommunications.LogOut();
            }
        }

        private void Log(string iMessage)
        {
            Globals.Logger?.Add(iMessage);
        }
    }
}
