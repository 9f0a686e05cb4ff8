/*
 * Builds a PixelShader whose source is a compiled .ps resource in the Gemini assembly; for
 * example, the name GrayscaleEffect maps to Framework/ShaderEffects/GrayscaleEffect.ps. Each call
 * creates a new object.
 */
using System;
using System.Windows.Media.Effects;

namespace Gemini.Framework.ShaderEffects
{
    internal static class ShaderEffectUtility
    {
        public static PixelShader GetPixelShader(string name)
        {
            return new PixelShader
            {
                UriSource = new Uri($"pack://application:,,,/Gemini;component/Framework/ShaderEffects/{name}.ps")
            };
        }
    }
}
