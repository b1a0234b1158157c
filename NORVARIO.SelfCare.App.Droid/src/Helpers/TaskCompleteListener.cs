/*
 * Play services completion listener that forwards a finished task's outcome into the
 * TaskCompletionSource passed to its constructor.
 */
using Android.Gms.Tasks;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.Droid.Helpers
{
    public class TaskCompleteListener : Java.Lang.Object, IOnCompleteListener
    {
        private readonly TaskCompletionSource<Java.Lang.Object> taskCompletionSource;

        public TaskCompleteListener(TaskCompletionSource<Java.Lang.Object> tcs)
        {
            taskCompletionSource = tcs;
        }

        public void OnComplete(global::Android.Gms.Tasks.Task task)
        {
            // Cancellation is checked first. A successful task supplies Result, and any other
            // outcome faults with task.Exception.
            if (task.IsCanceled)
                taskCompletionSource.SetCanceled();
            else if (task.IsSuccessful)
                taskCompletionSource.SetResult(task.Result);
            else
                taskCompletionSource.SetException(task.Exception);
        }
    }
}
