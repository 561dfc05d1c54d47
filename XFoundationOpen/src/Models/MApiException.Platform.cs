/*
 * Carries an exception's type, message and stack trace as text in an API response.
 */
using System;

namespace XFoundationOpen.Models;

/// <summary>
/// Api接口异常类。
/// </summary>
public partial class MApiException : MApiResponseBase
{
    public string? ExceptionType { get; set; }
    public string? ExceptionMessage { get; set; }
    public string? StackTrace { get; set; }

    public void SetException(Exception e)
    {
        // A null exception leaves the fields as they were.
        if (e != null)
        {
            ExceptionType = e.GetType().ToString();
            ExceptionMessage = e.Message;
            StackTrace = e.StackTrace;
        }
    }
}
