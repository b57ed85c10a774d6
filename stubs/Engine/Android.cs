// Stand-in for Xamarin's Android: the activity with the lifecycle that the device drives, the
// attributes and enums that MainActivity names, and the content view that the device talks to.
using System;

namespace Android.App
{
    public class Activity
    {
        /// <summary>
        /// The display's size; the device sets it before it creates the activity.
        /// </summary>
        public int DisplayWidthPixels { get; set; }
        public int DisplayHeightPixels { get; set; }

        public Views.View ContentView { get; private set; }
        public bool IsFinishing { get; private set; }

        public void SetContentView(Views.View view)
        {
            ContentView = view;
        }

        public void Finish()
        {
            IsFinishing = true;
        }

        protected virtual void OnCreate(OS.Bundle savedInstanceState) { }
        protected virtual void OnPause() { }
        protected virtual void OnResume() { }
        protected virtual void OnDestroy() { }

        /// <summary>
        /// The device's back key; by default it finishes the activity.
        /// </summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        // The device's side of the lifecycle.
        public void Create(OS.Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void Pause() => OnPause();
        public void Resume() => OnResume();
        public void Destroy() => OnDestroy();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Name { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Orientation = 0x80,
        ScreenSize = 0x400
    }
}

namespace Android.Views
{
    public enum MotionEventActions
    {
        Down,
        Up,
        Move,
        Cancel
    }

    /// <summary>
    /// The device sends frames and touches (in world units) through the content view, and reads
    /// the screen from it.
    /// </summary>
    public class View
    {
        public virtual void Frame(float seconds) { }
        public virtual void Touch(MotionEventActions action, float x, float y) { }
        public virtual string Screen() => string.Empty;
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// The ids in the app's Resource class are final here, so there is nothing to renumber.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}
