/*
 * Wraps Android's DatePickerDialog in a DialogFragment that starts at today's date and passes the
 * chosen day as a DateTime to the callback given to NewInstance.
 */
using System;

using Android.App;
using Android.OS;

namespace ZennoNor
{
    public class DatePickerFragment : DialogFragment, DatePickerDialog.IOnDateSetListener
    {
        // TAG can be any string of your choice.
        public static readonly string TAG = "X:" + typeof(DatePickerFragment).Name.ToUpper();
        // Initialize this value to prevent NullReferenceExceptions.
        Action<DateTime> _dateSelectedHandler = delegate { };
        /// <summary>
        /// Create instances here rather than through the constructor, otherwise the handler stays
        /// the empty default and the picked date goes nowhere.
        /// </summary>
        public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected)
        {
            DatePickerFragment frag = new DatePickerFragment();
            frag._dateSelectedHandler = onDateSelected;
            return frag;
        }
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            DateTime currently = DateTime.Now;
            // Android months are zero-based, so DateTime's March (3) is passed as 2.
            DatePickerDialog dialog = new DatePickerDialog(Activity, this, currently.Year, currently.Month-1, currently.Day);
            return dialog;
        }
        public void OnDateSet(Android.Widget.DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // The reverse shift: a picked monthOfYear of 2 becomes March; the time part is
            // midnight.
            DateTime selectedDate = new DateTime(year, monthOfYear+1, dayOfMonth);
            _dateSelectedHandler(selectedDate);
        }
    }
}
