/*
 * Declares a class with no fields, no base class beyond object and only an empty public
 * constructor, so creating one has no effect.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Media;
using Android.Net;
using Android.Preferences;
using Android.Renderscripts;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Graphics.Drawables;
using Java.Lang;
using Exception = System.Exception;
using Orientation = Android.Widget.Orientation;
using Menu = Android.Views.Menu;

namespace CalraNia
{
	public class FloatingActionMenuBehavior 
	{
		public FloatingActionMenuBehavior ()
		{
		}
	}
}
