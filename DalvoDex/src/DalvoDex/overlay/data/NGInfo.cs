/*
 * Holds one NG entry made of a type, a text, a regular-expression flag, a compiled Regex and an
 * isPenultyOut flag. clone copies everything except regex, which stays null. That field is also
 * NonSerialized, so after cloning or deserialization the Regex is null until it is set again.
 */
using System;
using System.Text.RegularExpressions;

namespace DalvoDex.overlay.data
{
    [Serializable]
    public class NGInfo
    {

        public const String type_id = "id";
        public const String type_comment = "comment";

        public NGInfoType ngType { get; set; }

        public String text { get; set; }

        public Boolean isRegExp { get; set; }

        [field: NonSerialized]
        public Regex regex { get; set; }

        public Boolean isPenultyOut { get; set; }


        public NGInfo clone() {

            NGInfo info = new NGInfo();
            info.ngType = this.ngType;
            info.text = this.text;
            info.isRegExp = this.isRegExp;
            info.isPenultyOut = this.isPenultyOut;
            
            return info;
        }


        public NGInfo()
        {
            this.ngType = NGInfoType.id;
            this.text = null;
            this.isRegExp = false;
            this.isPenultyOut = false;
        }

    }
}
