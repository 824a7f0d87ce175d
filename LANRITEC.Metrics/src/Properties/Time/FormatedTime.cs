using System;
using System.Globalization;

using LANRITEC.Core.Resources;

namespace LANRITEC.Metrics.Properties.Time
{
    /// <summary>
    /// A timespan entered as hours, minutes and seconds.
    /// The format is like: 2h 30m 15s
    /// where:	
    /// 	the number before h is the # of hrs required
    /// 	the number before m is the # of mins required
    /// 	the number before s is the # of seconds required
    /// </summary>
    public class FormatedTime : WrappedMetrics
    {
        protected TimeSpan formatedTime;
        protected string measurementUnit;
        protected string defaultValue = "";

        /// <summary>
        /// Default constructor.  Assigns the measurement unit text to be of "unknown".
        /// </summary>
        public FormatedTime()
        {	
            measurementUnit = "unknown";
        }

        /// <summary>
        /// Returns the type of the property (i.e. how it should be interpreted).
        /// </summary>
        public override Type Type
        {
            get{return typeof(string);}
        }

        /// <summary>
        /// Returns the current default value of the object.
        /// </summary>
        public override object  Default 
        { 
            get
            {
                return defaultValue; 
            }			
        }

        /// <summary>
        /// Returns or sets the measurement unit text for the time.
        /// </summary>
        public override string  MeasurementUnit 
        { 
            get
            {
                return measurementUnit; 
            }
            set
            { 
                measurementUnit = value;
            }
        }
		
        /// <summary>
        /// Returns or sets the value of the object.
        /// </summary>
        public override object Value
        {
            get 
            {
                return formatedTime;
            }

            set
            {
                formatedTime = (TimeSpan)value;
            }
        }

        /// <summary>
        /// Returns 0 when the text is valid and 1 otherwise. Each unit must be preceded by an
        /// integer and the units must appear in h, m, s order.
        /// </summary>
        public int Validate(string time)
        {
            int start = 0;
            bool complete = false;
            bool isempty = true;
			
            if(time==null || time.Length == 0)
                return 1;

            int pos = time.IndexOf("h");
            if(pos < 0) 
                pos = time.IndexOf("H");

            if(pos >= 0)
            {
                // The hour number runs from the start of the text, so "2h" gives "2"; any leading
                // text makes Convert.ToInt32 fail and returns 1.
                if (pos >= start)
                {
                    string s = time.Substring(start, pos-start);
                    try
                    {
                        // Accepts "0" or any integer that converts to non-zero; other text that
                        // converts to zero, such as "00", is rejected.
                        if(!(s.Equals("0") || System.Convert.ToInt32(s) != 0))												 
                            return 1;
                    }
                    catch (Exception)
                    {
                        return 1;
                    }
                    complete = true;
                }

            }

            // With no hour marker pos is -1, so start becomes 0 and the minute number is read from
            // the beginning.
            start = pos+1;
            pos = time.IndexOf("m");

            if(pos < 0) 
                pos = time.IndexOf("M");

            if(pos >= 0)
            {
                // A minute marker before the end of the hour part, as in "5m 2h", is out of order
                // and rejected.
                if (pos >= start)
                {
                    string s = time.Substring(start, pos-start);
                    try
                    {
                        if(!(s.Equals("0") || System.Convert.ToInt32(s) != 0))												 
                            return 1;
                    }
                    catch (Exception)
                    {
                        return 1;
                    }
                    complete = true;
                }
                else
                    return 1;
            }

            // Without a minute marker start stays after the hours, so "1h 30s" reads " 30" as the
            // seconds number.
            if(pos >= 0)
                start = pos+1;
            pos = time.IndexOf("s");

            if(pos < 0) 
                pos = time.IndexOf("S");

            if(pos >= 0)
            {
                if (pos >= start)
                {
                    string s = time.Substring(start, pos-start);
                    try
                    {
                        if(!(s.Equals("0") || System.Convert.ToInt32(s) != 0))												 
                            return 1;
                    }
                    catch (Exception)
                    {
                        return 1;
                    }
                    complete = true;
                }
                else
                    return 1;
            }
			
            // Non-empty text with no unit marker, such as "30", is invalid.
            if((!complete) && (time.Length > 0))
                return 1;

            return 0;

        }
        /// <summary>
        /// Converts stored text into the object value.
        /// </summary>
        /// <param name="data">The textual representation of the formated time, such as
        /// 2h 30m 15s, where the numbers give the # of hrs, mins and seconds.</param>
        public override object FromStoredData(string data, CultureInfo cultureInfo)
        {
            TimeSpan t = new System.TimeSpan(0);
            if(data != null)
            {
                if(data.Length != 0)
                {
                    // Find the h

                    int h = data.IndexOf("h");
                    if(h < 0)
                        h = data.IndexOf("H");
                    if(h >= 0)
                    {
                        // Walks back over the digits before the marker, e.g. in "2h 30m" the hour
                        // digits are "2". A marker with no digits before it adds nothing.
                        int s = h-1;
                        while(s >= 0 && data[s] >= '0' && data[s] <= '9')
                            s--;
                        if(h-1>=s+1)
                            t = t.Add(new TimeSpan(System.Convert.ToInt32(data.Substring(s+1, h-1-s)), 0,0));
                    }
						
                    // Find the m
						
                    int m = data.IndexOf("m");
						
                    if(m < 0)
                        m = data.IndexOf("M");
                    if(m >= 0)
                    {
                        int s = m-1;
                        while(s >= 0 && data[s] >= '0' && data[s] <= '9')
                            s--;
                        if(m-1>=s+1)
                        {
                            int min = System.Convert.ToInt32(data.Substring(s+1, m-1-s));
                            t = t.Add(new TimeSpan(0, min,0));
                        }
                    }
						
                    // Find the s
						
                    int sec = data.IndexOf("s");
                    if(sec < 0)
                        sec = data.IndexOf("S");
                    if(sec >= 0)
                    {
                        int s = sec-1;
                        while(s >= 0 && data[s] >= '0' && data[s] <= '9')
                            s--;

                        if(sec-1>=s+1)
                            t = t.Add(new TimeSpan(0,0,System.Convert.ToInt32(data.Substring(s+1, sec-1-s))));
                    }
					
                    return t;
                }
            }
			
            // Null or empty text gives a zero span.
            return t;
        }

        /// <summary>
        /// Converts the object's value into storable text the text.
        /// </summary>
        public override string ToStoredData(CultureInfo cultureInfo)
        {
            string str = "";

            // Days are folded into hours, so 1 day 2 hours is written "26h"; milliseconds are
            // dropped.
            int h = (formatedTime.Days)*24 + formatedTime.Hours;
            if(h > 0)
                str += h.ToString() + "h";

            if(formatedTime.Minutes > 0)
            {
                if(str.Length > 0)
                    str += " ";
                str += formatedTime.Minutes.ToString() + "m";
            }
			
            if(formatedTime.Seconds > 0)
            {
                if(str.Length > 0)
                    str += " ";
                str += formatedTime.Seconds.ToString() + "s";
            }

            // A zero span is written "0m", never an empty string, and reads back as zero.
            if(str.Length == 0)
                str = "0m";
            return str;
        }
    }
}
