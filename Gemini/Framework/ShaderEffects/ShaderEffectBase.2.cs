/*
 * Gives each derived effect T a pixel shader loaded by T's type name. The shader is created
 * lazily, cached per thread and per closed generic type, and detached on Dispose.
 */
using System;
using System.Windows.Media.Effects;

namespace Gemini.Framework.ShaderEffects
{
    public class ShaderEffectBase<T> : ShaderEffect, IDisposable
        where T : ShaderEffectBase<T>
    {
        /// <summary>
        /// ThreadStatic means each thread that constructs effects of type T builds its own
        /// PixelShader.
        /// </summary>
        [ThreadStatic]
        static PixelShader _shader;

        // ReSharper disable once StaticMemberInGenericType
        static PixelShader Shader => _shader ?? (_shader = ShaderEffectUtility.GetPixelShader(typeof(T).Name));

        protected ShaderEffectBase()
        {
            PixelShader = Shader;
        }

        void IDisposable.Dispose()
        {
            PixelShader = null;
        }
    }
}
