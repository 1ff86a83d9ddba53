/*
 * Presents a colour-valued property as a WPF Color. The getter's result is read as an
 * IColorHelper, and its alpha, red, green and blue bytes are copied into a new Color, whose string
 * form becomes the text shown.
 */
using System;
using System.Windows.Media;

namespace OblaLio.ViewModels.Properties
{
    class ColorPropertyViewModel : PropertyViewModel<System.Windows.Media.Color>
    {
        public ColorPropertyViewModel(PropertySource category, PropertyData data) : base(category, data)
        {
            var t = Type.GetType(data.TypeName);
        }

        public override System.Windows.Media.Color Value
        {
            get
            {
                var value = data.GetterDelegate() as IColorHelper;
                return new System.Windows.Media.Color() { A = value.Color.A, R = value.Color.R, G = value.Color.G, B = value.Color.B };
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override string TextValue
        {
            get 
            {
                // Color.ToString gives the hex form, for example #FF0080FF for A=255, R=0, G=128,
                // B=255.
                return Value.ToString();
            }
        }
    }
}
