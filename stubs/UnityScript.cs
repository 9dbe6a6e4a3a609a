// Stand-in for UnityScript's runtime library: the one built-in the converted scripts call.
using System.Globalization;

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		// NaN where the text holds no number, as in JavaScript.
		public static float parseFloat(string value) =>
			float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN;
	}
}
