/*
 * Converts a bound WiFi_Model into a colour string for its channel utilization. Convert calls
 * ColorCode only when the model's BSSLoad is Visible and otherwise returns a fixed resource
 * string. Any exception is logged under logSource and yields an empty string. ColorCode maps a
 * field name to a threshold row, brings negative values into range and compares the value against
 * six thresholds from the view profile for the current display mode. The two named fields test
 * with greater-than, while every other field uses the mirrored less-than tests.
 */
using WinFi;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Spectrum.Views
{
    public sealed class ChannelUtilizationConverter :  IValueConverter
    {
        /// <summary>
        /// Source tag passed to WinFiApp.LogException so that failures in this converter are
        /// attributed in the log.
        /// </summary>
        private static readonly string logSource = ResourceStrings.aca(1626805227/*CHUtilizationColor*/);
  
        public  object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                WiFi_Model model = value as WiFi_Model;

                // A colour is computed only when BSSLoad is Visible, and then always from the
                // ChannelUtilization field and value.
                if(model.BSSLoad == System.Windows.Visibility.Visible)
                {
                    return ColorCode(ResourceStrings.aca(1626850162/*ChannelUtilization*/), model.ChannelUtilization);
                }

                return ResourceStrings.aca(1626813562/*Transparent*/);

            }
            catch(Exception ex)
            {
                // The exception is logged with the caller name and not rethrown, so the binding
                // receives the empty string below.
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }

            return string.Empty; ;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way, and any attempt to convert back throws.
            throw new NotImplementedException();
        }
        private string ColorCode(string field, double value)
        {
           
            string color="";

            // prfId selects the Thresholds row, and a field matching none of the four comparisons
            // keeps row 0.
            int prfId = 0;

            if(field == ResourceStrings.aca(1626850057/*Signal*/))
            {
                prfId = 0;
            }
            else if(field == ResourceStrings.aca(1626850076/*Quality*/))
            {
                prfId = 1;
            }
            else if(field == ResourceStrings.aca(1626850145/*SNR*/))
            {
                prfId = 2;
            }
            else if(field == ResourceStrings.aca(1626850162/*ChannelUtilization*/))
            {
                prfId = 3;
            }
            
            // Negative inputs are shifted by subtracting their magnitude from 100, so -70 becomes
            // 30, while 45 stays 45.
            value = value < 0 ? 100 - System.Math.Abs(value) : value;
            
            if(field == ResourceStrings.aca(1626850057/*Signal*/))
            {
                // The Signal field is then inverted as well, so -70 becomes 30 and then 70.
                value = 100 - value;
            }


            // All six bounds come from the same row prfId of the profile chosen by the current
            // display mode.
            var excellentStart=WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[prfId].Excellent_Start;
            var goodStart= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[prfId].Good_Start;
            var goodEnd=WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[prfId].Good_End;
            var weakStart= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[prfId].Weak_Start;
            var weakEnd= WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[prfId].Weak_End;
            var poorStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[prfId].Poor_Start;


            if(field == ResourceStrings.aca(1626850057/*Signal*/))
            { 
                // The tests run in order, the first being above poorStart, then the half-open
                // ranges weakStart to weakEnd and goodStart to goodEnd, with the final else
                // catching the rest. For example, with poorStart 80, weakStart 60 and weakEnd 80,
                // a value of 70 lands in the second branch.
                if (value > poorStart)
                {
                    color = ResourceStrings.aca(1626813802/*Red*/);
                }
                else if (value > weakStart && value <= weakEnd)
                {
                    color = ResourceStrings.aca(1626813799/*#FFA088*/);
                }
                else if (value > goodStart && value <= goodEnd)
                {
                    color = ResourceStrings.aca(1626813808/*#FFFFB3*/);
                }
                else
                {
                    color = ResourceStrings.aca(1626813773/*Green*/);
                }                         
            }
            else if(field == ResourceStrings.aca(1626850162/*ChannelUtilization*/))
            {
                // This uses the same comparisons as the Signal branch, but assigns its four
                // resource strings in the reverse order.
                if (value > poorStart)
                {
                    color = ResourceStrings.aca(1626813518/*Green*/);
                }
                else if (value > weakStart && value <= weakEnd)
                {
                    color = ResourceStrings.aca(1626816684/*#FFFFB3*/);
                }
                else if (value > goodStart && value <= goodEnd)
                {
                    color = ResourceStrings.aca(1626813534/*#FFA088*/);
                }
                else
                {
                    color = ResourceStrings.aca(1626816697/*Red*/);
                }
            }
            else
            {
                // The mirrored tests match below poorStart first, then values where end <= value <
                // start for the weak and good ranges.
                if (value < poorStart)
                {
                    color = ResourceStrings.aca(1626813802/*Red*/);
                }
                else if (value < weakStart && value >= weakEnd)
                {
                    color = ResourceStrings.aca(1626813799/*#FFA088*/);
                }
                else if (value < goodStart && value >= goodEnd)
                {
                    color = ResourceStrings.aca(1626813808/*#FFFFB3*/);
                }
                else
                {
                    color = ResourceStrings.aca(1626813773/*Green*/);
                }
            }
            // Every branch chain ends in an else, so the initial empty string is always replaced.
            return color;
        }
    }

}
