/*
 * Exercises the Tools screen reached from the main screen's action icon: the tasbih counter and a
 * Tajweed sound, the Quran bookmark picker, and the silent-mode timer with its alarms and
 * notification.
 */
using Android;
using Android.App;

namespace CalraNia.Tests
{
    public class ToolsTests : Phone
    {
        void OpenTools()
        {
            InstallWithKarachi();
            Device.Launch();
            Say("click action_icon");
            Assert.Equal("Tools", Device.Top.GetType().Name);
        }

        [Fact]
        public void TasbihCountsTapsWithAVibrationAndLongPressResets()
        {
            OpenTools();
            for (int i = 0; i < 5; i++) Say("click button3");
            Assert.Equal("5", Text("button3"));
            Assert.Equal("5", Text("textView8"));
            // Five taps must record ten vibrations, two for each tap.
            Assert.Equal(10, ((Android.OS.Vibrator)Device.Service("vibrator")).Vibrations.Count);
            Say("longclick button8");
            Assert.Equal("Start", Text("button3"));
            Assert.Equal("0", Text("textView8"));

            Say("click b3");
            Assert.Equal("Idgham without Ghunnah", Text("textView31"));
            // Clicking b3 must play exactly one sound, the tajweed03 file that InstallDatabase
            // copied into the data folder.
            Assert.EndsWith("tajweed03.mp3", Device.Played.Single());
        }

        [Fact]
        public void QuranBookmarkIsSavedAndShownAgainOnReopening()
        {
            OpenTools();
            Say("click textView3");
            Say("click ParaNameTextView#2");             // para 2
            Say("click ParaNameTextView#1");             // its surah
            Say("click ParaNameTextView#2");             // ayah 143
            // The three picks store a bookmark flag of 1 for para 2, surah 2, ayah 143.
            Assert.Equal(1, new Database().GetIntQuery("select bookmark from QuranBookmark where paraid = 2 and surahid = 2 and ayahid = 143;"));
            Say("back");
            Say("click action_icon");
            Assert.Equal("سيقول ◂ البقرة ◂ ﴿١٤٣﴾", Text("textView3"));
            var global = Device.Find<Android.Widget.ProgressBar>("progressBar1");
            Assert.Equal((150, 6236), (global.Progress, global.Max));
        }

        [Fact]
        public void SilentModeVibratesUntilItsEndAlarmRestoresTheRinger()
        {
            OpenTools();
            AlarmManager.Alarm Alarm(int code) => Alarms.Single(a => a.Operation.RequestCode == code);
            // Setting seekBar4 to 30 and starting silence must set the end alarm, request code
            // 777, 29 to 31 minutes from now.
            Say("seek seekBar4 30");
            Say("click linearLayout16");
            Assert.Equal(Android.Media.RingerMode.Vibrate, Device.RingerMode);
            long end = Alarm(777).TriggerAtMillis;
            Assert.InRange(end - Device.NowMillis, 29 * 60000L, 31 * 60000L);

            // Firing alarm 888 posts notification 2; its action 1 then moves the 777 alarm about
            // 30 minutes later.
            Say("fire " + Alarms.IndexOf(Alarm(888)));
            var note = ((NotificationManager)Device.Service("notification")).Posted[2];
            Assert.Equal("Silent Mode Active", note.Title);
            Say("notification 2 1");                     // +30 minutes
            Assert.InRange(Alarm(777).TriggerAtMillis - end, 29 * 60000L, 31 * 60000L);

            // Firing the 777 alarm must bring back the normal ringer and show a toast.
            Say("fire " + Alarms.IndexOf(Alarm(777)));
            Assert.Equal(Android.Media.RingerMode.Normal, Device.RingerMode);
            Assert.Equal("Silent mode ended", Device.Toasts.Last());
        }
    }
}
