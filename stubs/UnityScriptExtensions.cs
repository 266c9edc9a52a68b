// Stand-in for UnityScript.Lang.Extensions, UnityScript's runtime helpers: the one call the scripts make.
using System;

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(Array array) { return array.Length; }
    }
}
