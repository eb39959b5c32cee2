/*
 * Checks video playback and subtitle timing under a Boot instance. VideoTexture is stepped frame
 * by frame through boot.Player and observed through its events, IsPlaying, IsReady and the log.
 * SubtitleSource loads an SRT written to a temporary game folder and is fed video times by hand.
 */
using System.Collections.Generic;
using System.IO;
using DrabeLia.Subtitles;
using DrabeLia.Video;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Subtitles by video time, video events.</summary>
    public class VideoTests
    {
        [Fact]
        public void Video_PlaysToItsEndWithEventsInOrder()
        {
            using (var boot = new Boot())
            {
                var events = new List<string>();
                var video = new GameObject("Video", typeof(AudioSource)).AddComponent<VideoTexture>();
                video.OnReady += v => events.Add("ready");
                video.OnFirstFrame += v => events.Add("first frame");
                video.OnFinish += v => events.Add("finish " + v.Filename);

                // Open takes the name without extension; the missing-file test shows .mp4 is
                // appended.
                video.Open("WI-Splash", true, false);
                boot.Player.Frames(2);
                Assert.True(video.IsPlaying);
                // The splash clip is expected to last about 3 seconds to one decimal place;
                // FramesUntil then steps until all three events have fired.
                Assert.Equal(3.0, video.Duration, 1);
                boot.Player.FramesUntil(() => events.Count == 3);

                Assert.Equal(new[] { "ready", "first frame", "finish WI-Splash" }, events);
                Assert.False(video.IsPlaying);
            }
        }

        [Fact]
        public void MissingVideo_IsLogged()
        {
            using (var boot = new Boot())
            {
                var video = new GameObject("Video", typeof(AudioSource)).AddComponent<VideoTexture>();
                video.Open("NoSuchVideo", true, false);

                Assert.Contains(boot.Log, line => line.StartsWith("Error: [VideoTexture] Video file doesn't exist") && line.EndsWith("NoSuchVideo.mp4"));
                Assert.False(video.IsReady);
            }
        }

        [Fact]
        public void Subtitles_FollowTheVideoTimeAndClearBetweenLines()
        {
            // A unique temp folder per run holds Subtitles/en/Clip.srt, where
            // LoadSubtitles("Clip") is expected to find it.
            var game = Path.Combine(Path.GetTempPath(), "game-subtitles-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(game, "Subtitles", "en"));
            // Two cues with CRLF line endings; the first has two text rows, which OnSubtitle is
            // expected to deliver joined by \n.
            File.WriteAllText(Path.Combine(game, "Subtitles", "en", "Clip.srt"),
                "1\r\n00:00:01,000 --> 00:00:02,500\r\nFirst line\r\nsecond row\r\n\r\n2\r\n00:00:04,000 --> 00:00:05,000\r\nLast line\r\n");
            using (new Boot(gameFolder: game))
            {
                var shown = new List<string>();
                var subtitles = new SubtitleSource();
                subtitles.OnSubtitle += shown.Add;
                subtitles.LoadSubtitles("Clip");
                // Six times give five events: 0.5 is before the first cue (empty), 1.2 enters it,
                // 2.0 is still inside so nothing fires, 3.0 falls in the gap (empty), 4.5 shows
                // the second cue and 6.0 clears it.
                foreach (var t in new[] { 0.5, 1.2, 2.0, 3.0, 4.5, 6.0 }) subtitles.UpdateSubtitles(t);

                Assert.Equal(new[] { "", "First line\nsecond row", "", "Last line", "" }, shown);
            }
            // The folder is removed only after the Boot has been disposed.
            Directory.Delete(game, true);
        }
    }
}
