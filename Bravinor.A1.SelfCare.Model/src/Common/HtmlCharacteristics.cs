/*
 * Name and content string pair, marked for binary serialization.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Common
{
    [Serializable]
    public class HtmlCharacteristics
    {
        public string Name { get; set; }
        public string Content { get; set; }
    }
}
