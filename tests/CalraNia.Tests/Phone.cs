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

        protected Phone()
        {
            Device.SetDataFolder(Data);
            Device.Start(typeof(Database).Assembly);
        }

        /// <summary>The bundled database, as the first launch copies it.</summary>
        protected void InstallDatabase() => File.Copy(Path.Combine(AppContext.BaseDirectory, "Assets", "tzmpo_t.rar"), DbFile);

        public void Dispose() { try { Directory.Delete(Data, true); } catch (IOException) { } }
    }
}
