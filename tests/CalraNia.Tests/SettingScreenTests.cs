/*
 * Checks settings screens reached from the main menu against their effects elsewhere: Arabic font
 * size in the reader, copy and share of a hadith, the evening alert switch at API level 25, and
 * the feedback email. OpenExtra opens the first entry of the left menu's list and then its first
 * chapter, so the reader shows the same text each time.
 */
using Android;
using Android.Content;

namespace CalraNia.Tests
{
    public class SettingScreenTests : Phone
    {
        void Launch()
        {
            InstallWithKarachi();
            Device.Launch();
        }

        void OpenExtra()
        {
            Say("swipe left");
            Say("item iBook 0");
            Say("swipe right");
            Say("item iBook 0");
        }

        [Fact]
        public void ArabicSizeChosenInFontsEnlargesTheReadersArabicText()
        {
            Launch();
            OpenExtra();
            float before = Device.Find<Android.Widget.TextView>("ArabicText").TextSize;
            Say("back");
            Say("click quranicon");
            Say("click m2_l1#4");                                    // Fonts
            Say("item s_d_s_SpinnerArabicTextSizeAdjustment 3");
            Say("back");
            Say("back");
            Assert.Equal(3, new Database().GetIntQuery("select value from settings where id = 18;"));
            OpenExtra();
            float density = Android.Content.Res.Resources.System.DisplayMetrics.Density;
            // Size choice 3 is stored in settings row 18 and must add 3 steps of 4 units scaled by
            // density; at density 2 that is 24 more pixels.
            Assert.Equal(before + 3 * density * 4, Device.Find<Android.Widget.TextView>("ArabicText").TextSize);
        }

        [Fact]
        public void SharingAHadithWritesAnImageAndCopyFillsTheClipboard()
        {
            Launch();
            OpenExtra();
            Say("click CopyButton#1");
            Assert.Contains("Bismillah", ((Android.Text.ClipboardManager)Device.Service("clipboard")).Text);
            Say("click ShareButton#1");
            // The shared image must be a single JPEG in the data folder, and the share intent's
            // stream must point at that file.
            var image = Assert.Single(Directory.GetFiles(Data, "IMG_*.jpeg"));
            var share = Device.OtherApps.Single();
            Assert.Equal(Intent.ActionSend, share.Action);
            Assert.Equal("image/jpeg", share.Type);
            Assert.EndsWith(Path.GetFileName(image), share.GetExtra(Intent.ExtraStream).ToString());
        }

        [Fact]
        public void EveningAlertSwitchedOffBelowAndroid8CancelsItsAlarm()
        {
            // SdkInt is static, so it is restored in finally; otherwise the tests that follow
            // would run at API level 25.
            Android.OS.Build.VERSION.SdkInt = (Android.OS.BuildVersionCodes)25;
            try
            {
                Launch();
                // The boot broadcast is sent before the switch is changed, and Crashes must stay
                // empty through both.
                Say("broadcast android.intent.action.BOOT_COMPLETED");
                Say("click quranicon");
                Say("click m2_l1#2");                                // Daily Hadith
                Say("check s_d_2b_toggle2");
                Assert.Equal(0, new Database().GetIntQuery("select value from settings where id = 16;"));
                Assert.DoesNotContain(Alarms, a => a.Operation.RequestCode == 2);
                Assert.Empty(Device.Crashes);
            }
            finally { Android.OS.Build.VERSION.SdkInt = Android.OS.BuildVersionCodes.P; }
        }

        [Fact]
        public void FeedbackSendsATypedMessageByEmailAndNothingWhenEmpty()
        {
            Launch();
            Say("click quranicon");
            Say("click m2_l1#5");                                    // Feedback
            // Sending with an empty message must start no other app.
            Say("click myTextView1");
            Assert.Empty(Device.OtherApps);
            Say("type editMessage Salam, the app helps me");
            Say("click myTextView1");
            var chooser = Device.OtherApps.Single();
            // The message goes out through a chooser whose ExtraIntent carries the email with the
            // typed text and the recipient.
            var email = (Intent)chooser.GetExtra(Intent.ExtraIntent);
            Assert.Equal("Salam, the app helps me", email.GetStringExtra(Intent.ExtraText));
            Assert.Equal(new[] { "feedback@mail.example" }, (string[])email.GetExtra(Intent.ExtraEmail));
        }
    }
}
