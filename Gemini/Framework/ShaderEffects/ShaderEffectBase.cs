/*
 * Base for pixel-shader effects that pass their own type as T, so each effect loads the shader
 * file named after its class from the Gemini assembly's Framework/ShaderEffects resources. The
 * shader is created lazily and cached in a thread-static field of this generic class. That gives
 * one cache per effect type and per thread, shared by every instance of that effect on the thread.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace Gemini.Framework.ShaderEffects
{
    public class ShaderEffectBase<T> : ShaderEffect, IDisposable
        where T : ShaderEffectBase<T>
    {
        /// <summary>
        /// Thread-static because WPF objects belong to the thread that creates them, so a shader
        /// built on one thread is not reused on another.
        /// </summary>
        [ThreadStatic]
        static PixelShader _shader;

        static PixelShader Shader => _shader ?? (_shader = ShaderEffectUtility.GetPixelShader(typeof(T).Name));

        protected ShaderEffectBase()
        {
            PixelShader = Shader;
        }

        void IDisposable.Dispose()
        {
            // Detaches only this instance's shader; the cached shader stays available for later
            // instances.
            PixelShader = null;
        }
    }

    internal static class ShaderEffectUtility
    {
        public static PixelShader GetPixelShader(string name)
        {
            // An effect class named Grayscale resolves to Grayscale.ps in that folder.
            return new PixelShader {UriSource = new Uri("pack://application:,,,/Gemini;component/Framework/ShaderEffects/" + name + ".ps") };
        }
    }
}
