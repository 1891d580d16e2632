/*
 * Provides an extension that reads a public property named Instance from any Java object by
 * reflection and returns it as T, giving null when the runtime type has no such property or its
 * value is not a T.
 */
using HadithCore;
using System;
using SlidingMenuSharp;
using Android.Speech;
using Android.Runtime;
using Android.Views;
using Android.Content;
using Android.Content.PM;
using Android.Widget;
using SQLite;
using Android.Database;
using Java.IO;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Provider;
using Android.Media;
using Android.OS;
using Android.App;
using Android.Support.V4.App;
using Java.Interop;
using Android.Gms.Ads;
using Java.Lang;

[assembly: UsesPermission(Android.Manifest.Permission.RecordAudio)]
namespace CalraNia
{
    public static class ObjectTypeHelper
    {
        public static T Cast<T>(this Java.Lang.Object obj) where T : class
        {
            var propertyInfo = obj.GetType().GetProperty("Instance");
            return propertyInfo == null ? null : propertyInfo.GetValue(obj, null) as T;
        }
    }
}
