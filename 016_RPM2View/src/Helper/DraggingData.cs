/*
 * Carries a drag operation's data: the dragged items, the related lists and a source property
 * name.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RPM2_View.Helper
{
    public class DraggingData
    {
        public IList Items { get; set; }
        public IList<IList> Lists { get; set; }
        public String SourceProperty { get; set; }
    } 
}
