/*
 * Holds a name in MsgName and offers ShowMsg, which returns a fixed string.
 */
namespace DataBase.Common
{
    public class Message
    {
        private string MessageName;

        public string MsgName
        {
            get
            {
                return this.MessageName;
            }
            set
            {
                this.MessageName = value;
            }
        }

        /// <summary>
        /// 消息提示
        /// </summary>
        public string ShowMsg()
        {
            // The result ignores MsgName, so every call returns this same text.
            return "测试提示信息!";
        }
    }
}
