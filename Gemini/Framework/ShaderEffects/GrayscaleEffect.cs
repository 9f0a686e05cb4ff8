/*
 * Grayscale pixel shader effect whose single input is a brush dependency property tied to shader
 * sampler register 0. The shader itself comes from ShaderEffectBase, keyed by this class's name.
 */
using System;
using System.Windows;

namespace Gemini.Framework.ShaderEffects
{
    public class GrayscaleEffect : ShaderEffectBase<GrayscaleEffect>
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(GrayscaleEffect), 0);

        public GrayscaleEffect()
        {
            // Pushes the property's current value to sampler 0, so the shader is fed from
            // construction on.
            UpdateShaderValue(InputProperty);
        }

        public System.Windows.Media.Brush Input
        {
            // Throws rather than returning null, so reading Input before a brush is set fails.
            get => ((System.Windows.Media.Brush)(GetValue(InputProperty))) ?? throw new InvalidOperationException($"The value of property '{nameof(GrayscaleEffect)}.{nameof(Input)}' was null.");
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value), $"Cannot set the value of property '{nameof(GrayscaleEffect)}.{nameof(Input)}' to null.");
                SetValue(InputProperty, value); 
            }
        }
    }
}
