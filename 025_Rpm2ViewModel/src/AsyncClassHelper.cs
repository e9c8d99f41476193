/*
 * Holds an element list, a serialized text and an index in one object. The constructor sets all
 * three public fields from its arguments, with insertIndex stored as SerializedIndex.
 */
using RPM2_Model;
using System.Collections.ObjectModel;

namespace RPM2_ViewModel
{
    public class AsyncClassHelper
    {
        public ObservableCollection<DataElementModel> ElementList;
        public string SerializedContent;
        public int SerializedIndex;

        public AsyncClassHelper(ObservableCollection<DataElementModel> elementList, string serializedContent, int insertIndex)
        {
            ElementList = elementList;
            SerializedContent = serializedContent;
            SerializedIndex = insertIndex;
        }
    }
}
