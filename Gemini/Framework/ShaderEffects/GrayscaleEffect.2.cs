/*
 * Defines a pixel-shader effect with one sampler input, the Input brush, and pushes that input to
 * the shader when the effect is constructed.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Gemini.Framework.ShaderEffects
{
    public class GrayscaleEffect : ShaderEffectBase<GrayscaleEffect>
    {
        /// <summary>
        /// Registered as a shader sampler at index 0, so the brush feeds the shader's first sampler
        /// register.
        /// </summary>
        public static readonly DependencyProperty InputProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty(
                nameof(Input),
                typeof(GrayscaleEffect),
                samplingIndex: 0);

        public Brush Input
        {
            // Reading throws InvalidOperationException when no brush is set, instead of returning
            // null.
            get { return (Brush)GetValue(InputProperty) ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Windows.Media.Brush Gemini.Framework.ShaderEffects.GrayscaleEffect::Input()' is null."); }
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                SetValue(InputProperty, value);
            }
        }
        public GrayscaleEffect()
        {
            // Sends the property's current value to the shader once, at construction.
            UpdateShaderValue(InputProperty);
        }
    }
}
