/*
 * Static helpers that convert editor values, objects and DataRow fields to typed values,
 * swallowing conversion errors and returning a fallback (-1, null, false or DateTime.MinValue)
 * instead of throwing. They also wrap the DevExpress message box and map month numbers to
 * abbreviations. SettingsHandler.SaveSetting relies on several of these converters.
 */
using System;
using DevExpress.XtraEditors;
using System.Data;

namespace LorsaRix
{
    static class Utils
    {

        /// <summary>
        /// Shows an XtraMessageBox and discards which button was pressed.
        /// </summary>
        public static void MessageBox(string Message, 
            string Title,  
            System.Windows.Forms.MessageBoxButtons buttons,
            System.Windows.Forms.MessageBoxIcon icon)
        {

            XtraMessageBox.Show(Message, Title, buttons, icon);
        }

        /// <summary>
        /// Returns null both for null and for values whose text is empty, so "" becomes null.
        /// </summary>
        public static string ObjectToString(object editValue)
        {
            if (editValue != null && !String.IsNullOrEmpty(editValue.ToString())) 
                return editValue.ToString();
            else return null;
        }

        /// <summary>
        /// Convert.ToInt32 rounds a fractional number to even: the double 2.5 gives 2 and 3.5 gives
        /// 4. Text such as "abc" throws and yields -1, which looks the same as a real -1;
        /// ObjectToIntNullable returns null instead.
        /// </summary>
        public static int ObjectToInt(object editValue)
        {
            int returnValue = -1;
            if (editValue != null)
            {
                try
                {
                    returnValue = System.Convert.ToInt32(editValue);
                }
                catch (Exception) { }
            }
            return returnValue;
        }

        public static bool ObjectToBool(object editValue)
        {
            return ObjectToBool(editValue, false);
        }
        /// <summary>
        /// Convert.ToBoolean accepts "true" or "false" text and numbers, where nonzero is true;
        /// other text such as "yes" falls back to DefaultValue.
        /// </summary>
        public static bool ObjectToBool(object editValue, bool DefaultValue)
        {
            bool returnValue = DefaultValue;
            if (editValue != null)
            {
                try
                {
                    returnValue = System.Convert.ToBoolean(editValue);
                }
                catch (Exception) { }
            }
            return returnValue;
        }

        public static int? ObjectToIntNullable(object editValue)
        {
            int? returnValue = null;
            if (editValue != null)
            {
                try
                {
                    returnValue = System.Convert.ToInt32(editValue);
                    return returnValue;
                }
                catch (Exception) { }
            }

            return returnValue;
        }


        /// <summary>
        /// The fallback is -1 here too, so a stored -1.0 looks like a failure.
        /// </summary>
        public static double ObjectToDouble(object editValue)
        {
            double returnValue = -1;
            if (editValue != null)
            {
                try
                {
                    returnValue = System.Convert.ToDouble(editValue);
                }
                catch (Exception) { }
            }
            return returnValue;
        }

        /// <summary>
        /// Text is parsed with the current culture's date rules; null input or a failed parse gives
        /// null.
        /// </summary>
        public static DateTime? ObjectToDateTime(object editValue)
        {
            DateTime? returnValue = null;
            if (editValue != null)
            {
                try
                {
                    returnValue = System.Convert.ToDateTime(editValue);
                    return returnValue;
                }
                catch (Exception) { }
            }

            return returnValue;
        }

        /// <summary>
        /// DateTime.MinValue marks null or unconvertible input.
        /// </summary>
        public static DateTime ObjectToDateTime_Min(object editValue)
        {
            DateTime returnValue = DateTime.MinValue;
            if (editValue != null)
            {
                try
                {
                    returnValue = System.Convert.ToDateTime(editValue);
                }
                catch (Exception) { }
            }
            return returnValue;
        }

        public static string StringToNullableString(string text)
        {
            if (!String.IsNullOrEmpty(text))
                return text;
            else return null;
        }

        /// <summary>
        /// The cast to BaseEdit is outside the try, so sender must be a BaseEdit or an
        /// InvalidCastException reaches the caller. An EditValue of "7" gives 7; "7.5" or null
        /// gives -1.
        /// </summary>
        public static int GetObjectValue(Object sender)
        {
            int nullVal = -1;
            DevExpress.XtraEditors.BaseEdit TheEdit = (DevExpress.XtraEditors.BaseEdit)sender;
            try
            {
                if (TheEdit.EditValue == null) { return nullVal; }
                string strVal = TheEdit.EditValue.ToString();
                return stringToInt(strVal, nullVal);
            }
            catch (Exception)
            {

                return nullVal;
            }

        }

        private static int stringToInt(string strVal, int nullVal)
        {
            try
            {
                return System.Convert.ToInt32(strVal);

            }
            catch (System.Exception)
            { return nullVal; }

        }

        public static int FieldToInt(DataRow row, string fieldName, int nullValue)
        {
            if (row[fieldName] != System.DBNull.Value)
            {
                return fieldToInt(row[fieldName], nullValue);
            }
            else return nullValue;
        }

        /// <summary>
        /// strVal starts as nullVal's text, so when obVal is null or DBNull the parse simply
        /// returns nullVal.
        /// </summary>
        private static int fieldToInt(object obVal, int nullVal)
        {
            string strVal = nullVal.ToString();
            if (obVal != null && obVal != System.DBNull.Value)
            {
                strVal = obVal.ToString();
            }

            return stringToInt(strVal, nullVal);
        }

        /// <summary>
        /// Left-pads with zeros up to numFormat's length; only the length is used. With "0000", 42
        /// gives "0042", while 12345 stays "12345" because longer values are not cut. Null or
        /// DBNull gives null.
        /// </summary>
        public static string FieldToNumberString(object obVal, string numFormat)
        {
            string strVal = null;
            if (obVal != null && obVal != System.DBNull.Value)
            {
                strVal = obVal.ToString();
                for (int i = strVal.Length; i < numFormat.Length; i++)
                {
                    strVal = "0" + strVal;
                    
                }

            }

            return strVal;
        }

        /// <summary>
        /// 1 to 12 give the same abbreviations as Enumerators.MonthText; anything else comes back
        /// as its number, e.g. 13 gives "13".
        /// </summary>
        public static string GetMonthName(int i)
        {
            switch (i)
            {
                case 1:
                    return "Jan";
                case 2:
                    return "Feb";
                case 3:
                    return "Mar";
                case 4:
                    return "Apr";
                case 5:
                    return "May";
                case 6:
                    return "Jun";
                case 7:
                    return "Jul";
                case 8:
                    return "Aug";
                case 9:
                    return "Sep";
                case 10:
                    return "Oct";
                case 11:
                    return "Nov";
                case 12:
                    return "Dec";
                default:
                    return i.ToString();
            }
        }
    }
}
