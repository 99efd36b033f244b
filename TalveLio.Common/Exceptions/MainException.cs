/*
 * Defines an application exception that carries an error code, a cause text, a guide text and a
 * numeric message ID whose format arguments are kept in the Data dictionary. One group of
 * constructors sets the error code directly or takes it from an inner MainException through
 * GetErrCode. Another group stores a message ID and converts each argument to a string under the
 * integer keys 0, 1, 2 and so on. When an inner MainException carries a message ID, some
 * constructors copy that ID and its Data entries to the outer exception. All state is set in
 * constructors and read back through get-only properties.
 */
namespace TalveLio.Common.Exceptions
{
    using System;

    /// <summary>
    /// 共通例外クラス
    /// </summary>
    public class MainException : System.ApplicationException
    {
        /// <summary>
        /// Sentinel meaning no message ID was given. The wrapping constructors copy an inner
        /// exception's ID and arguments only when its ID differs from this value.
        /// </summary>
        private const int MESSAGEID_初期値 = int.MinValue;

        /// <summary>
        /// 内部エラーコード
        /// </summary>
        private string errorCode = string.Empty;

        /// <summary>
        /// 内部要因
        /// </summary>
        private string cause = string.Empty;

        /// <summary>
        /// ガイド
        /// </summary>
        private string guidestring = string.Empty;

        /// <summary>
        /// メッセージ区分ID
        /// </summary>
        private int messageId = MESSAGEID_初期値;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainException"/> class.
        /// </summary>
        public MainException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainException"/> class.
        /// </summary>
        public MainException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainException"/> class.
        /// </summary>
        public MainException(string errorCode, string message) : base(message)
        {
            // The code is stored as given, while Cause and Guide stay empty strings.
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainException"/> class.
        /// </summary>
        public MainException(Exception innerException) : base(innerException.Message, innerException)
        {
            // Takes the inner exception's ErrorCode only when it is a MainException, otherwise an
            // empty string.
            this.errorCode = this.GetErrCode(innerException);

            // System.Type型の変数を用意してnewしたインスタンスからプロパティ情報を取得する
            System.Type type = innerException.GetType();
            // The reflection check succeeds for every MainException and subclass, because
            // MessageId is a public property of this class, and the cast on the next line relies
            // on that.
            if (type.GetProperty("MessageId") != null)
            {
                var tmpMainEx = (MainException)innerException;
                // The inner ID is adopted only if it was actually set. Its Data entries are then
                // copied by integer key as strings. For example, an inner ID of 5 with Data
                // {0:"A", 1:"B"} gives this exception ID 5 and the same two entries.
                if (tmpMainEx.MessageId != MESSAGEID_初期値)
                {
                    this.messageId = tmpMainEx.MessageId;
                    for (int index = 0; index < tmpMainEx.Data.Count; index++)
                    {
                        // 追加
                        this.Data.Add(index, tmpMainEx.Data[index].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainException"/> class.
        /// </summary>
        public MainException(string message, Exception innerException) : base(message, innerException)
        {
            // ErrorCode becomes the inner MainException's code, or an empty string for any other
            // exception type.
            this.errorCode = this.GetErrCode(innerException);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainException"/> class.
        /// </summary>
        public MainException(string errorCode, string message, Exception innerException) : base(message, innerException)
        {
            // An inner MainException's code overrides the errorCode argument, and the argument is
            // used only when the inner exception is some other type. The message is also kept as
            // Cause.
            this.errorCode = this.GetErrCode(innerException, errorCode);
            this.cause = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainException"/> class.
        /// </summary>
        public MainException(string errorCode, string message, Exception innerException, bool overFlag) : base(message, innerException)
        {
            // When overFlag is true, the given code is kept even if the inner exception is a
            // MainException with its own code.
            if (overFlag)
            {
                this.errorCode = errorCode;
            }
            else
            {
                this.errorCode = this.GetErrCode(innerException, errorCode);
            }

            this.cause = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainException"/> class.
        /// </summary>
        public MainException(string errorCode, string message, string guide) : base(message)
        {
            // The message is stored both as the exception message and as Cause.
            this.errorCode = errorCode;
            this.cause = message;
            this.guidestring = guide;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainException"/> class.
        /// </summary>
        [System.Obsolete("削除予定！")]
        public MainException(string errorCode, string message, string guide, Exception innerException) : base(message, innerException)
        {
            this.errorCode = this.GetErrCode(innerException, errorCode);
            this.cause = message;
            this.guidestring = guide;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainException"/> class.
        /// guideは独立して管理しているためここでガイドは出力しない。
        /// </summary>
        public MainException(string errorCode, string message, string cause, string guide, Exception innerException) : base(message, innerException)
        {
            // Here Cause is a separate argument from the message, and the code is never taken from
            // the inner exception.
            this.errorCode = errorCode;
            this.cause = cause;
            this.guidestring = guide;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainException"/> class.
        /// </summary>
        public MainException(int messageId, params object[] args)
        {
            // No message is passed to the base class, so Message is the base default text. The
            // arguments live only in Data under keys 0 to args.Length - 1.
            this.messageId = messageId;
            if (args.Length > 0)
            {
                for (int index = 0; index < args.Length; index++)
                {
                    // 異常値対策
                    try
                    {
                        // A null element makes ToString throw a NullReferenceException. The catch
                        // stores an empty string instead, so the keys stay contiguous and readers
                        // can index Data from 0 to Count - 1.
                        this.Data.Add(index, args[index].ToString());
                    }
                    catch (System.NullReferenceException)
                    {
                        this.Data.Add(index, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainException"/> class.
        /// </summary>
        public MainException(string message, int messageId, params object[] args) : base(message)
        {
            // Same argument handling as the constructor above, but with an explicit message.
            this.messageId = messageId;
            if (args.Length > 0)
            {
                for (int index = 0; index < args.Length; index++)
                {
                    // 異常値対策
                    try
                    {
                        this.Data.Add(index, args[index].ToString());
                    }
                    catch (System.NullReferenceException)
                    {
                        this.Data.Add(index, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        ///  MainException クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MainException(Exception innerException, bool useInnerId, int messageId, params object[] args) : base(innerException.Message, innerException)
        {
            // With useInnerId false, the inner exception's message ID is ignored and the given ID
            // and arguments are used. Only the message and the inner reference come from
            // innerException.
            if (!useInnerId)
            {
                // メッセージIDの退避場所を用意していないので単純にargsに含めることができないのでこの方式
                this.messageId = messageId;
                if (args.Length > 0)
                {
                    for (int index = 0; index < args.Length; index++)
                    {
                        // Convert.ToString returns an empty string for a null object, so no
                        // try/catch is needed here, unlike the constructors above.
                        this.Data.Add(index, Convert.ToString(args[index]));
                    }
                }
            }
            else
            {
                // System.Type型の変数を用意してnewしたインスタンスからプロパティ情報を取得する
                System.Type type = innerException.GetType();
                // When the inner exception is a MainException with a set ID, its ID and Data win
                // and args is discarded.
                if (type.GetProperty("MessageId") != null)
                {
                    var tmpMainEx = (MainException)innerException;
                    if (tmpMainEx.MessageId != MESSAGEID_初期値)
                    {
                        this.messageId = tmpMainEx.MessageId;
                        for (int index = 0; index < tmpMainEx.Data.Count; index++)
                        {
                            // 追加
                            this.Data.Add(index, tmpMainEx.Data[index].ToString());
                        }
                    }
                    else
                    {
                        // The inner MainException has no ID, so this falls back to the given
                        // messageId and args. This keeps Data consistent with whichever ID was
                        // chosen.
                        this.messageId = messageId;
                        if (args.Length > 0)
                        {
                            for (int index = 0; index < args.Length; index++)
                            {
                                this.Data.Add(index, Convert.ToString(args[index]));
                            }
                        }
                    }
                }
                else
                {
                    // メッセージIDの退避場所を用意していないので単純にargsに含めることができないのでこの方式
                    this.messageId = messageId;
                    // The inner exception is not a MainException, so the given ID and arguments
                    // are used, the same as when useInnerId is false.
                    if (args.Length > 0)
                    {
                        for (int index = 0; index < args.Length; index++)
                        {
                            this.Data.Add(index, Convert.ToString(args[index]));
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  MainException クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MainException(Exception innerException, bool useInnerId, string message, int messageId, params object[] args) : base(message, innerException)
        {
            // Same selection logic as the constructor above, except that the explicit message
            // replaces the inner exception's message.
            if (!useInnerId)
            {
                // メッセージIDの退避場所を用意していないので単純にargsに含めることができないのでこの方式
                this.messageId = messageId;
                if (args.Length > 0)
                {
                    for (int index = 0; index < args.Length; index++)
                    {
                        this.Data.Add(index, Convert.ToString(args[index]));
                    }
                }
            }
            else
            {
                // System.Type型の変数を用意してnewしたインスタンスからプロパティ情報を取得する
                System.Type type = innerException.GetType();
                // The same reflection check as before, so a MainException inner exception of any
                // subclass is cast and inspected.
                if (type.GetProperty("MessageId") != null)
                {
                    var tmpMainEx = (MainException)innerException;
                    if (tmpMainEx.MessageId != MESSAGEID_初期値)
                    {
                        this.messageId = tmpMainEx.MessageId;
                        for (int index = 0; index < tmpMainEx.Data.Count; index++)
                        {
                            // 追加
                            this.Data.Add(index, tmpMainEx.Data[index].ToString());
                        }
                    }
                    else
                    {
                        // An inner ID equal to the sentinel means it was never set, so the
                        // caller's ID and arguments take over.
                        this.messageId = messageId;
                        if (args.Length > 0)
                        {
                            for (int index = 0; index < args.Length; index++)
                            {
                                this.Data.Add(index, Convert.ToString(args[index]));
                            }
                        }
                    }
                }
                else
                {
                    // メッセージIDの退避場所を用意していないので単純にargsに含めることができないのでこの方式
                    this.messageId = messageId;
                    if (args.Length > 0)
                    {
                        for (int index = 0; index < args.Length; index++)
                        {
                            this.Data.Add(index, Convert.ToString(args[index]));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns an empty string unless a constructor assigned a code. When inherited from an
        /// inner MainException, it can also be that exception's empty code.
        /// </summary>
        public string ErrorCode
        {
            get 
            { 
                return errorCode; 
            }
        }

        /// <summary>
        /// Empty unless one of the constructors taking a message plus an error code, or an explicit
        /// cause, set it.
        /// </summary>
        public string Cause
        {
            get 
            { 
                return cause;
            }
        }

        /// <summary>
        /// ガイド
        /// </summary>
        public string Guide
        {
            get 
            { 
                return guidestring;
            }
        }
        
        /// <summary>
        /// Returns int.MinValue when no ID was set, which lets callers and the wrapping
        /// constructors tell an unset ID apart from real ones.
        /// </summary>
        public int MessageId
        {
            get
            {
                return messageId;
            }
        }

        /// <summary>
        /// 内部エラーコードを取得する
        /// </summary>
        /// <param name="innerException">内部例外クラス</param>
        /// <param name="errorCode">内部エラーコード</param>
        /// <returns>内部エラーコード</returns>
        private string GetErrCode(Exception innerException, string errorCode)
        {
            // Starts from the caller's code but replaces it with an inner MainException's
            // ErrorCode even when that code is empty, so an empty inner code hides the argument.
            string ret = errorCode;
            if (innerException is MainException)
            {
                MainException tmpMainEx = (MainException) innerException;
                ret = tmpMainEx.ErrorCode;
            }
            return ret;
        }

        /// <summary>
        /// 内部エラーコードを取得する
        /// </summary>
        /// <param name="innerException">内部例外クラス</param>
        /// <returns>内部エラーコード</returns>
        private string GetErrCode(Exception innerException)
        {
            // Falls back to an empty string rather than a caller value when the inner exception is
            // not a MainException.
            string ret = "";
            if (innerException is MainException)
            {
                MainException tmpMainEx = (MainException)innerException;
                ret = tmpMainEx.ErrorCode;
            }
            return ret;
        }

    }
}
