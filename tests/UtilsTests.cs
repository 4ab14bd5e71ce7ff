/*
 * Checks that the Utils conversion helpers either convert a value or fall back. Object, field and
 * editor values convert when they can and otherwise give null, -1, DateTime.MinValue or the passed
 * default. The tests also cover number formatting with StringsFile.numFormat and month names.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using LorsaRix;
using Xunit;

namespace LorsaRix.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void ObjectsConvertOrFallBack()
        {
            DateTime day = new DateTime(2026, 12, 13);

            Assert.Equal("7", Utils.ObjectToString(7));
            // An empty string is expected to become null, here and in StringToNullableString.
            Assert.Null(Utils.ObjectToString(""));
            Assert.Equal(12, Utils.ObjectToInt("12"));
            Assert.Equal(-1, Utils.ObjectToInt("twelve"));
            Assert.True(Utils.ObjectToBool("true"));
            Assert.True(Utils.ObjectToBool("maybe", true));
            // A long and a decimal are accepted, so the helpers are expected to convert across
            // numeric types rather than only unbox.
            Assert.Equal(5, Utils.ObjectToIntNullable(5L));
            Assert.Null(Utils.ObjectToIntNullable("five"));
            Assert.Equal(2.5, Utils.ObjectToDouble(2.5m));
            Assert.Equal(-1, Utils.ObjectToDouble(null));
            Assert.Equal(day, Utils.ObjectToDateTime(day));
            Assert.Null(Utils.ObjectToDateTime("no date"));
            Assert.Equal(DateTime.MinValue, Utils.ObjectToDateTime_Min("no date"));
            Assert.Null(Utils.StringToNullableString(""));
            Assert.Equal("text", Utils.StringToNullableString("text"));
        }

        [Fact]
        public void FieldsAndMonthsConvertOrFallBack()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Number", typeof(object));
            // The column has type object so that one column can hold an int, DBNull and a word.
            DataRow number = table.Rows.Add(42), empty = table.Rows.Add(DBNull.Value), word = table.Rows.Add("word");

            Assert.Equal(42, Utils.FieldToInt(number, "Number", 0));
            Assert.Equal(-5, Utils.FieldToInt(empty, "Number", -5));
            Assert.Equal(-5, Utils.FieldToInt(word, "Number", -5));
            Assert.Equal("0042", Utils.FieldToNumberString(42, StringsFile.numFormat));
            Assert.Null(Utils.FieldToNumberString(DBNull.Value, StringsFile.numFormat));
            Assert.Equal("Mar", Utils.GetMonthName(3));
            // A number outside 1 to 12 is expected back as its own digits rather than as an error.
            Assert.Equal("13", Utils.GetMonthName(13));
        }

        [Fact]
        public void EditorValueIsAnIntOrMinusOne()
        {
            Assert.Equal(42, Utils.GetObjectValue(new BaseEdit { EditValue = "42" }));
            Assert.Equal(-1, Utils.GetObjectValue(new BaseEdit()));
            Assert.Equal(-1, Utils.GetObjectValue(new BaseEdit { EditValue = "forty" }));
        }
    }
}
