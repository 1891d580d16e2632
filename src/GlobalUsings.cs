// Names that net10.0 gives twice: the app means its own HadithCore.Index and Android's Activity.
global using Index = HadithCore.Index;
global using Activity = Android.App.Activity;

// The tests reach the app's own internal classes (Database, Intializer, ...).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("CalraNia.Tests")]
