// Stand-in for Plugin.MediaManager.Forms' VideoView: a plain view that holds the video it is
// given and reports Playing when it would autoplay a source.
using Xamarin.Forms;

namespace MediaManager
{
    public enum MediaPlayerState
    {
        Stopped,
        Playing
    }
}

namespace MediaManager.Video
{
    public enum VideoAspectMode
    {
        None,
        AspectFit,
        AspectFill
    }
}

namespace MediaManager.Forms
{
    public class VideoView : View
    {
        public object Source { get; set; }

        public bool ShowControls { get; set; }

        public bool AutoPlay { get; set; }

        public MediaManager.Video.VideoAspectMode VideoAspect { get; set; }

        public MediaManager.MediaPlayerState State =>
            AutoPlay && Source != null ? MediaManager.MediaPlayerState.Playing : MediaManager.MediaPlayerState.Stopped;
    }
}
