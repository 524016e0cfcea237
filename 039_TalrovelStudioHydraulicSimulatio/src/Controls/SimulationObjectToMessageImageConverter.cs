/*
 * Binds a SimulationObject to a status image for WPF. It looks at the largest
 * SimulationMessageType among the object's messages and loads the matching embedded picture
 * through ImageHelper.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Talrovel.Common.Graphics;
using Talrovel.Core.Simulation.Messages;
using Talrovel.Core.Simulation.Symbols;

namespace Talrovel.Studio.Hydraulic.Simulation.Controls
{
    public class SimulationObjectToMessageImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var simulationObject = value as SimulationObject;
            // A null value, a value that is not a SimulationObject, or an object with no messages
            // yields null, so the bound image stays empty.
            if (simulationObject == null || !simulationObject.Messages.Any())
            {
                return null;
            }
            // Severity is the largest SimulationMessageType value. Messages is not empty here,
            // because Max throws on an empty sequence.
            switch (simulationObject.Messages.Max(m => m.MsgType))
            {
                case SimulationMessageType.Fehler:
                    return ImageHelper.CreateBitmapImageFromResource(this, "Images/Error_16_rot.png");
                case SimulationMessageType.Information:
                    return ImageHelper.CreateBitmapImageFromResource(this, "Images/information_16.png");
                case SimulationMessageType.Warnung:
                    return ImageHelper.CreateBitmapImageFromResource(this, "Images/sign_warning_16_gelb.png");
                case SimulationMessageType.Success:
                    return ImageHelper.CreateBitmapImageFromResource(this, "Images/check.png");
            }
            // A message type without a case above also yields null.
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way binding is supported; writing back to the source throws.
            throw new NotImplementedException();
        }
    }
}
