/*
 * Reads two models through an injected reader and stores the rail-node list a Comparer builds from
 * them, which RailNodeItems exposes.
 */
using System.Collections.Generic;

namespace Jalvelin.PersonalityComparer.ModelComparer.ViewModel
{
    public class PersonalityComparerViewModel
    {
         public IList<RailNodeItem> _railNodeItemlst;
        private IModelDataReader _dataReader;

        public PersonalityComparerViewModel(IModelDataReader dataReader)
        {
            _dataReader = dataReader;
        }

        public IList<RailNodeItem> RailNodeItems {
            get {return _railNodeItemlst; }
            set { _railNodeItemlst = value; }
        }

        public void Compare(string filePath1,string filePath2)
        {
            // With a null reader Compare does nothing, leaving the previous list, which is null
            // before any comparison.
            if (_dataReader != null)
            {
               object model1= _dataReader.GetModelData(filePath1);
               object model2 = _dataReader.GetModelData(filePath2);
                var comparer = new Comparer(_dataReader);
              _railNodeItemlst =  comparer.Compare(model1, model2);
            }
        }
    }
}
