/*
 * Bridges a Google Play services Task to an awaitable .NET Task: a TaskCompleteListener settles a
 * TaskCompletionSource once the Play task finishes.
 */
using Android.Gms.Tasks;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.Droid.Helpers
{
    public static class AndroidExtensions
    {
        public static Task<Java.Lang.Object> ToAwaitableTask(this Android.Gms.Tasks.Task task)
        {
            var completionSource = new TaskCompletionSource<Java.Lang.Object>();

            var gmsCompleteListener = new TaskCompleteListener(completionSource);

            task.AddOnCompleteListener(gmsCompleteListener);

            return completionSource.Task;
        }
    }
}
