using System.Reflection;
using Android;

// One device per process: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalraNia.Tests
{
    /// <summary>A fresh device for each test: its own empty data folder, as a new phone.</summary>
    public abstract class Phone : IDisposable
    {
        protected readonly string Data = Path.Combine(Path.GetTempPath(), "calrania-" + Guid.NewGuid().ToString("N"));
        protected string DbFile => Path.Combine(Data, "tzmpo_t.rar");

        // The device's UI thread here is the runner's pool thread, so the app's pool work gets
        // threads of its own at once instead of waiting for the pool to grow.
        static Phone() { ThreadPool.GetMinThreads(out int workers, out int io); ThreadPool.SetMinThreads(Math.Max(workers, 16), io); }

        protected Phone()
        {
            Device.SetDataFolder(Data);
            NewProcess();
            Device.Start(typeof(Database).Assembly);
        }

        /// <summary>The bundled database and Tajweed sounds, as the first launch copies them.</summary>
        protected void InstallDatabase()
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Assets", "tzmpo_t.rar"), DbFile);
            foreach (var sound in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Assets", "Tajweed")))
                File.Copy(sound, Path.Combine(Data, Path.GetFileName(sound)));
        }

        /// <summary>The app's globals as a new process has them (the compiler leaves out default initial values).</summary>
        protected static void NewProcess()
        {
            foreach (var f in typeof(MyGlobals).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            typeof(MyGlobals).TypeInitializer.Invoke(null, null);
        }

        /// <summary>The bundled database with Karachi stored, as the location setup leaves it.</summary>
        protected void InstallWithKarachi()
        {
            InstallDatabase();
            var db = new Database();
            foreach (var (id, value) in new (int, object)[] { (22, 24.86), (23, 67.01), (24, 5), (57, 5), (52, "Karachi, Sindh"), (58, "Pakistan"), (59, "Karachi"), (65, "Asia/Karachi") })
                db.ExecuteQuery("update PraySettings set value = ? where id = ?;", value, id);
            db.ExecuteQuery("update Settings set value = 1 where id = 25;");
            db.ExecuteQuery("update Prayer set value = 0 where id = 1;");
            db.ExecuteQuery("update Prayer set value = 1 where id = 1 and methodid = 0;");
        }

        protected static List<Android.App.AlarmManager.Alarm> Alarms => ((Android.App.AlarmManager)Device.Service("alarm")).Alarms;

        protected static string Say(string command) { var said = Device.Command(command); Device.Drain(); return said; }
        protected static string Text(string idName, int nth = 1) => Device.Find<Android.Widget.TextView>(idName, nth)?.Text;

        public void Dispose() { try { Directory.Delete(Data, true); } catch (IOException) { } }
    }
}
