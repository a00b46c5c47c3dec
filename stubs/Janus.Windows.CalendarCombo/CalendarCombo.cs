// Stand-in for Janus.Windows.CalendarCombo (date box control, outside code): a DateTimePicker that takes the
// designer's BindableValue, DateFormat and DropDownCalendar settings of 016's forms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.CalendarCombo
{
    public enum DateFormat
    {
        Short,
        Long,
        Time,
        Custom
    }

    /// <summary>The drop-down month calendar's designer settings; the picker's own calendar is used.</summary>
    public class DropDownCalendar
    {
        public string Name;
        public Point Location;
        public Size Size;
        public int TabIndex;
    }

    public class CalendarCombo : DateTimePicker
    {
        private DateFormat _dateFormat = DateFormat.Short;
        private DropDownCalendar _dropDownCalendar = new DropDownCalendar();

        public DateFormat DateFormat
        {
            get { return _dateFormat; }
            set
            {
                _dateFormat = value;
                switch (value)
                {
                    case DateFormat.Long: Format = DateTimePickerFormat.Long; break;
                    case DateFormat.Time: Format = DateTimePickerFormat.Time; break;
                    case DateFormat.Custom: Format = DateTimePickerFormat.Custom; break;
                    default: Format = DateTimePickerFormat.Short; break;
                }
            }
        }

        /// <summary>The value for data binding: a DateTime, or null/DBNull for no date.</summary>
        public object BindableValue
        {
            get { return Checked || !ShowCheckBox ? (object)Value : DBNull.Value; }
            set
            {
                if (value is DateTime)
                {
                    Value = (DateTime)value;
                    Checked = true;
                }
                else if (ShowCheckBox)
                {
                    Checked = false;
                }
            }
        }

        public DropDownCalendar DropDownCalendar
        {
            get { return _dropDownCalendar; }
        }
    }
}
