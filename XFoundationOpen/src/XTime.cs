/*
 * Date and time helpers built around a database convention: any year up to 1799 counts as a null
 * time, and stored values lie between DbNullDateTime and MaxDateTime. IsNull drives the null
 * handling of the conversion, clamping and formatting methods, which return the input, the null
 * date or empty text for such values. The class also offers month arithmetic, YYYYMMDD-style
 * numeric stamps, elapsed-time checks on Environment.TickCount64, and plain and year-aware
 * formatting.
 */
using System;
using System.Diagnostics;

namespace XFoundationOpen
{
    public static class XTime
    {
        /// <summary>
        /// DB中表示空的时间值，UTC时间
        /// </summary>
        public static DateTime DbNullDateTime = new DateTime(1799, 1, 1);

        /// <summary>
        /// DB中表示空的日期
        /// </summary>
        public static DateOnly DbNullDate = DateOnly.FromDateTime(DbNullDateTime);

        /// <summary>
        /// DB中表示最大的日期值，UTC时间
        /// </summary>
        public static DateTime MaxDateTime = new DateTime(7999, 12, 31);

        /// <summary>
        /// DB中表示最大的日期
        /// </summary>
        public static DateOnly MaxDate = DateOnly.FromDateTime(MaxDateTime);

        public static bool IsNull(DateTime? datetime)
        {
            // Null or any year up to 1799 counts as null, so 1700-06-01 is null while 1800-01-01
            // is not; the time of day is ignored.
            return !datetime.HasValue || datetime.Value.Year <= DbNullDate.Year;
        }

        public static bool IsNull(DateOnly? date)
        {
            return !date.HasValue || date.Value.Year <= DbNullDate.Year;
        }

        public static DateTime? ToBeijingTime(DateTime? utcTime)
        {
            if (IsNull(utcTime))
            {
                return utcTime;
            }
            // A fixed shift of +8 hours with no daylight-saving rule; null-like values pass
            // through unchanged, and the value's Kind is kept.
            return utcTime!.Value.AddHours(8);
        }

        public static DateTime? ToUtcTime(DateTime? beijingTime)
        {
            if (IsNull(beijingTime))
            {
                return beijingTime;
            }
            // Reverses ToBeijingTime with the same fixed 8 hours.
            return beijingTime!.Value.AddHours(-8);
        }

        /// <summary>
        /// UTC时间,转换DB允许的最大时间，并限制所有'-8800-01-01'之类的乱飞时间都会变DbNullDateTime
        /// </summary>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public static DateTime EnsureValidDbTime(DateTime? datetime)
        {
            if (IsNull(datetime))
            {
                return DbNullDateTime;
            }

            // Null-like values become DbNullDateTime, and anything after 7999-12-31 00:00 is
            // clamped to it, e.g. 9000-01-01 gives 7999-12-31.
            return Min(MaxDateTime, datetime!.Value);
        }

        public static DateOnly EnsureValidDbDate(DateTime? datetime)
        {
            // Null becomes DbNullDateTime first, so it ends as DbNullDate; the time of day is
            // dropped.
            return EnsureValidDbDate(DateOnly.FromDateTime(datetime ?? DbNullDateTime));
        }

        public static DateOnly EnsureValidDbDate(DateOnly? date)
        {
            if (IsNull(date))
            {
                return DbNullDate;
            }
            // Dates after 7999-12-31 are clamped to it, and years up to 1799 become DbNullDate.
            return Min(MaxDate, date!.Value);
        }

        /// <summary>
        /// 较早的时间
        /// </summary>
        /// <param name="time1"></param>
        /// <param name="time2"></param>
        /// <returns></returns>
        public static DateTime Min(DateTime time1, DateTime time2)
        {
            return (time1 > time2) ? time2 : time1;
        }

        /// <summary>
        /// 较晚的时间
        /// </summary>
        /// <param name="time1"></param>
        /// <param name="time2"></param>
        /// <returns></returns>
        public static DateTime Max(DateTime time1, DateTime time2)
        {
            return (time1 > time2) ? time1 : time2;
        }

        public static DateOnly Min(DateOnly date1, DateOnly date2)
        {
            return (date1 > date2) ? date2 : date1;
        }

        public static DateOnly Max(DateOnly date1, DateOnly date2)
        {
            return (date1 > date2) ? date1 : date2;
        }

        /// <summary>
        /// 返回偏移后月份的相同日，如果天数不足，则返回当月最后一天。<br/>
        /// </summary>
        /// <example> 
        /// MonthOffset(2020-1-1, -3) => 2019-10-1<br/>
        /// MonthOffset(2020-1-31, 1) => 2020-2-29 //2月份返回最后一天<br/>
        /// </example>
        /// <param name="date"></param>
        /// <param name="offsetMonths"></param>
        /// <returns></returns>
        public static DateTime MonthOffset(DateTime date, int offsetMonths)
        {
            // Offsets beyond 24000 months (2000 years) in either direction are rejected.
            var m = Math.Abs(offsetMonths);
            if (m > 24000)
            {
                throw new ArgumentOutOfRangeException(nameof(offsetMonths));
            }

            // The walk starts from the first of the month so that the day of month cannot push a
            // step across two months.
            var temp = MonthFirstDay(date);
            DateTime result;
            for (var i = 0; i < m; i++)
            {
                // From the first of a month, +35 days always lands in the next month and -10 days
                // in the previous one; snapping back to the first keeps each step at exactly one
                // month.
                temp = MonthFirstDay(temp.AddDays(offsetMonths > 0 ? 35 : -10));
            }

            result = MonthLastDay(temp);

            // Example: (2020-01-31, 1) moves temp to 2020-02-01 and result to 2020-02-29, and
            // since 29 < 31 the last day is returned; (2020-01-15, 1) returns 2020-02-15. Both
            // branches drop the time of day.
            if (result.Day >= date.Day)
            {
                return new DateTime(result.Year, result.Month, date.Day);
            }
            else
            {
                return result;
            }

        }

        #region 时间值处理函数

        /// <summary>
        /// 返回当月第一天
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime MonthFirstDay(DateTime date)
        {
            // Keeps the year and month, sets the day to 1, and drops the time of day and Kind.
            return new DateTime(date.Year, date.Month, 1);
        }

        /// <summary>
        /// 返回当月最后一天
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime MonthLastDay(DateTime date)
        {
            var temp = MonthFirstDay(date);
            // Day 1 plus 35 is day 36, which is past every month's end but before the next month
            // ends, so this reaches the next month's first day; one day back is the last day.
            temp = MonthFirstDay(temp.AddDays(35));
            return temp.AddDays(-1);
        }

        /// <summary>
        /// 解析时间值，解析失败时返回DbNullDateTime
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static DateTime Parse(object source)
        {
            return Parse(source, DbNullDateTime);
        }

        /// <summary>
        /// 解析时间值，解析失败时返回默认值，默认值为空时返回DbNullDateTime
        /// </summary>
        /// <param name="source"></param>
        /// <param name="defDate"></param>
        /// <returns></returns>
        public static DateTime Parse(object source, DateTime? defDate)
        {
            // Parsed through ToString with the current culture; null or unparsable input gives
            // defDate, or DbNullDateTime if defDate is null.
            if (source == null || !DateTime.TryParse(source.ToString(), out var result))
            {
                return defDate ?? DbNullDateTime;
            }
            return result;
        }

        #endregion

        #region 数字化时间函数

        /// <summary>
        /// 按时间值返回，格式：YYYYMM
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static int GetYearMonthValue(DateTime date)
        {
            // Example: 2024-03-15 gives 202403.
            return date.Year * 100 + date.Month;
        }

        /// <summary>
        /// 按时间值返回，格式：YYYYMMDD
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static int GetDateValue(DateTime date)
        {
            // Example: 2024-03-15 gives 20240315, so the values sort in date order.
            return date.Year * 10000 + date.Month * 100 + date.Day;
        }

        /// <summary>
        /// 返回日期时间值，格式YYYYMMDDHHmmSS，共14位数字。<br/>
        /// 支持DB存储使用 <br/>
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static long GetTimeValue(DateTime date)
        {
            // The date part is widened to long before multiplying, since 20240315 * 1000000
            // exceeds int; 2024-03-15 13:05:09 gives 20240315130509.
            return (long)GetDateValue(date) * 1000000
                + date.Hour * 10000
                + date.Minute * 100
                + date.Second;
        }

        #endregion
        
        #region 返回当前日期或时间值        

        /// <summary>
        /// 返回当前月份的数值, 格式: YYYYMM
        /// </summary>
        /// <returns></returns>
        public static int YearMonthValue => GetYearMonthValue(DateTime.Today);

        /// <summary>
        /// 返回当前UTC月份, 格式: YYYYMM
        /// </summary>
        public static int UtcYearMonthValue => GetYearMonthValue(DateTime.UtcNow);

        /// <summary>
        /// 返回当前日期数值, 格式: YYYYMMDD
        /// </summary>
        /// <returns></returns>
        public static int DateValue => GetDateValue(DateTime.Today);

        /// <summary>
        /// 返回当前UTC日期, 格式: YYYYMMDD
        /// </summary>
        public static int UtcDateValue => GetDateValue(DateTime.UtcNow);

        /// <summary>
        /// 返回当前时间数值, 格式: YYYYMMDDhhmmss，14位数字，起始4为年份
        /// </summary>
        /// <returns></returns>
        public static long TimeValue => GetTimeValue(DateTime.Now);

        /// <summary>
        /// 返回当前UTC时间：格式: YYYYMMDDhhmmss，14位数字，起始4为年份
        /// </summary>
        public static long UtcTimeValue => GetTimeValue(DateTime.UtcNow);
        
        /// <summary>
        /// Whole seconds since system start, truncated and cast to int.
        /// </summary>
        public static int TickInSeconds => (int)(Environment.TickCount64 / 1000);
        /// <summary>
        /// 获得从开机到现在经过的纳秒数;精度可达 100 纳秒（千万分之一）
        /// </summary>
        public static long NanoTick
        {
            get
            {
                /* System.Stopwatch.GetTimestamp() 可以获取硬件支持的最高定时精度（通常可以达到 100 纳秒）
				 * GetTimestamp() 返回的是自上次系统开机到现在经过的计时器单位数;同过以下语句转换为 纳秒 时间精度;
				 * 参考: https://docs.microsoft.com/zh-cn/dotnet/api/system.datetime.ticks#System_DateTime_Ticks
				 */
                return (long)(1e9 * Stopwatch.GetTimestamp() / Stopwatch.Frequency);
            }
        }

        /// <summary>
        /// 检查是否达到毫秒的间隔期
        /// </summary>
        /// <param name="needMiliSeconds">需要的间隔毫秒数</param>
        /// <param name="previousCheckMiliSecond">记录最后检查时间的引用</param>
        /// <returns>检查达到间隔时长，则返回true，否则返回false</returns>
        public static bool HasElapsed(long needMiliSeconds, ref long previousCheckMiliSecond)
        {
            var tickCount = Environment.TickCount64;
            // The stored time moves only when the interval has passed, so repeated false checks
            // don't push the deadline back; a start value of 0 makes the first check true once
            // uptime reaches the interval.
            if (tickCount - previousCheckMiliSecond >= needMiliSeconds)
            {
                previousCheckMiliSecond = tickCount;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 检查是否达到计时秒间隔，并设置最后一次检查时间
        /// </summary>
        /// <param name="needSeconds">需要的间隔秒数</param>
        /// <param name="previousCheckSecond">记录最后检查时间的引用</param>
        /// <returns>检查达到间隔时长，则返回true，否则返回false</returns>
        public static bool HasElapsedSeconds(int needSeconds, ref int previousCheckSecond)
        {
            // Both this count and the stored value are truncated to whole seconds, so the real
            // elapsed time can differ from needSeconds by under a second.
            var tickCount = Environment.TickCount64 / 1000;
            if (tickCount - previousCheckSecond >= needSeconds)
            {
                // Seconds since start are narrowed to int here to match the caller's int field.
                previousCheckSecond = (int)tickCount;
                return true;
            }

            return false;
        }

        #endregion

        #region 时间值格式化函数

        /// <summary>
        /// 转为文本：YYYY-MM-DD格式
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string FormatDate(DateTime? date)
        {
            // Null-like values format as empty text instead of as a year up to 1799.
            return IsNull(date) ? string.Empty
                : date!.Value.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 转为文本：YYYY-MM-DD HH:mm:ss
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string FormatTime(DateTime? date)
        {
            return IsNull(date) ? string.Empty
                : date!.Value.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 转为文本：YYYY-MM-DD HH:mm
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string FormatTimeToMinutes(DateTime? date)
        {
            return IsNull(date) ? string.Empty
                : date!.Value.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 转为文本：YYYY-MM-DD/MM-DD格式
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string FormatDateSmart(DateTime? date)
        {
            if (IsNull(date))
            {
                return string.Empty;
            }
            var v = date!.Value;
            // The year is shown only when it differs from the local current year, e.g. in 2024,
            // 2024-03-15 gives "03-15" but 2023-03-15 gives "2023-03-15".
            return v.Year != DateTime.Today.Year ? v.ToString("yyyy-MM-dd") : v.ToString("MM-dd");
        }

        /// <summary>
        /// 转为文本：YYYY-MM-DD HH:mm:ss特殊格式：YYYY-MM-DD/MM-DD HH:mm:ss 
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string FormatTimeSmart(DateTime? date)
        {
            if (IsNull(date))
            {
                return string.Empty;
            }

            var v = date!.Value;
            // Same year rule as FormatDateSmart, with the time appended.
            return v.Year != DateTime.Today.Year ? v.ToString("yyyy-MM-dd HH:mm:ss") : v.ToString("MM-dd HH:mm:ss");
        }


        /// <summary>
        /// 转为文本：YYYY-MM-DD HH:mm特殊格式：YYYY-MM-DD/MM-DD HH:mm
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string FormatTimeToMinutesSmart(DateTime? date)
        {
            if (IsNull(date))
            {
                return string.Empty;
            }

            var v = date!.Value;
            return v.Year != DateTime.Today.Year ? v.ToString("yyyy-MM-dd HH:mm") : v.ToString("MM-dd HH:mm");
        }

        #endregion

    }
}
