// Stand-in for the Welririx framework's core (results, defaults, strings,
// business components and the task scheduler's applet interfaces): only what
// the Winter Average Run applet and its host page call.
using System;
using System.Configuration;
using System.Linq;
using System.Resources;

namespace Welririx.Core
{
    public enum ResultSeverity
    {
        Success,
        Return,
        Error
    }

    /// <summary>
    /// The outcome of an operation: its severity, code and messages.
    /// </summary>
    public class Result
    {
        public Result(object source, long code, ResultSeverity severity, string message)
        {
            Code = code;
            Severity = severity;
            Message = message;
        }

        public Result(int code, ResultSeverity severity, string message)
            : this(null, code, severity, message)
        {
        }

        public static Result Success
        {
            get { return new Result(0, ResultSeverity.Success, NullDefault.StringDefault); }
        }

        /// <summary>
        /// A success that found no record.
        /// </summary>
        public static Result NoDataFound
        {
            get { return new Result(0, ResultSeverity.Success, NullDefault.StringDefault) { IsNoDataFound = true }; }
        }

        public long Code { get; private set; }
        public ResultSeverity Severity { get; private set; }
        public string Message { get; private set; }
        public bool IsNoDataFound { get; private set; }

        /// <summary>
        /// False once an error, or a message returned to the user, is part of the result.
        /// </summary>
        public bool IsSuccess
        {
            get { return Severity == ResultSeverity.Success; }
        }

        /// <summary>
        /// Keeps the worse of the two, the messages of both and the no-data-found mark.
        /// </summary>
        public static Result operator +(Result first, Result second)
        {
            Result worse = second.Severity > first.Severity ? second : first;
            string message = string.Join(" ", new[] { first.Message, second.Message }.Where(m => !string.IsNullOrEmpty(m)));
            return new Result(null, worse.Code, worse.Severity, message) { IsNoDataFound = first.IsNoDataFound || second.IsNoDataFound };
        }
    }

    public static class NullDefault
    {
        public const string StringDefault = "";
    }

    public static class Converter
    {
        public static string CastToString(object value)
        {
            return Convert.ToString(value);
        }
    }

    public interface IComponent
    {
        Result LoadByKey();
    }

    public interface IComponentCode
    {
        string Code { get; set; }
    }

    /// <summary>
    /// A component known by a code; the codes on record for it are the comma
    /// separated list in the site's appSettings under its moniker (its type's full name).
    /// </summary>
    public abstract class CodeComponent : IComponent, IComponentCode
    {
        public string Code { get; set; }

        public Result LoadByKey()
        {
            string codes = ConfigurationManager.AppSettings[GetType().FullName] ?? NullDefault.StringDefault;
            return codes.Split(',').Select(c => c.Trim()).Contains(Code) ? Result.Success : Result.NoDataFound;
        }
    }

    public static class ServerApplication
    {
        private static readonly LocalStrings s_Strings = new LocalStrings();

        public static LocalStrings Strings
        {
            get { return s_Strings; }
        }
    }

    public class LocalStrings
    {
        /// <summary>
        /// Sets text to the string that the source's own resources hold for the message id.
        /// </summary>
        public Result LoadLocalString(ref string text, object source, string messageId)
        {
            string local = new ResourceManager(source.GetType()).GetString(messageId);
            if (local == null)
            {
                return new Result(source, 0, ResultSeverity.Error, "No string " + messageId + " for " + source.GetType().FullName + ".");
            }
            text = local;
            return Result.Success;
        }
    }
}

namespace Welririx.Core.Business
{
    public interface ICycle { }
    public interface IAccountGroup { }
    public interface ISubGroup { }
    public interface IArea { }
    public interface IClass { }
}

namespace Welririx.Billing
{
    // The billing components, named by their monikers.
    public class Cycle : Welririx.Core.CodeComponent, Welririx.Core.Business.ICycle { }
    public class AccountGroup : Welririx.Core.CodeComponent, Welririx.Core.Business.IAccountGroup { }
    public class SubGroup : Welririx.Core.CodeComponent, Welririx.Core.Business.ISubGroup { }
    public class Area : Welririx.Core.CodeComponent, Welririx.Core.Business.IArea { }
    public class Class : Welririx.Core.CodeComponent, Welririx.Core.Business.IClass { }
}

namespace Welririx.Core.BatchProcessing
{
    /// <summary>
    /// An applet that the task scheduler hosts to edit a task's configuration.
    /// </summary>
    public interface ITaskApplet
    {
        string TaskConfig { get; set; }
        string TaskConfigPageName { get; }
        Result InitViewEx(Object p_Key, String p_Id, String p_sConfig);
        Result OnValidate();
    }

    /// <summary>
    /// A task applet whose task runs on the scheduler's calendar.
    /// </summary>
    public interface ICalendarBasedTaskApplet : ITaskApplet
    {
        Result InitViewEx(Object p_Key, String p_Id, String p_sConfig, Int32 taskKey);
        Result GetCondition(int scheduleKey, out object condition);
    }
}
