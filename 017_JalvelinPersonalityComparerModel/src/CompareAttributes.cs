using System;
using System.Linq.Expressions;

namespace Jalvelin.PersonalityComparer.ModelComparer
{
    /// <summary>
    /// Base class for comparison attributes 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true,AllowMultiple = false)]
    public abstract class CompareNodeBase : Attribute
    {
        /// <summary>
        /// Empty display or shuffle names are accepted; the subclasses pass an empty string by
        /// default.
        /// </summary>
        public CompareNodeBase(string displayName, string shufflePropertyName, bool needIndex = false)
        {
            DisplayName = displayName;
            ShufflePropertyName = shufflePropertyName;
            NeedIndex = needIndex;
        }
        public string DisplayName { get; set; }
        public string ShufflePropertyName { get; protected set; }
        public bool NeedIndex { get; private set; }
    }
    

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class CompareNodeItemData : CompareNodeBase
    {
        /// <summary>
        /// Carries no index flag, so NeedIndex is always false for this attribute.
        /// </summary>
        public CompareNodeItemData(string displayName = "",string shufflePropertyName="")
            : base(displayName, shufflePropertyName)
        {
        }
    }

    /// <summary>
    /// Attribute to use for property comprison
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,Inherited=true,AllowMultiple=false)]
    public class CompareProperty : CompareNodeBase
    {
        /// <summary>
        /// Order defaults to 10, which places unordered properties after collection nodes, whose
        /// Order defaults to 0.
        /// The models also name the reference flag isReferencePropertyNeeded, the inner property
        /// compareMemberName and the property the items are arranged by arrangeAs; the other
        /// named flags are kept on the attribute as given.
        /// </summary>
        public CompareProperty(string displayName = "", int order = 10, bool isReferenceObject = false
            , string propertyNameToCompare="",string shufflePropertyName="", bool needIndex = false,
            bool isReferencePropertyNeeded = false, string compareMemberName = "", string arrangeAs = "", bool serialize = true,
            bool useModelObjectComparison = false, bool isGlobal = false, string indexPropertyName = "", string unwrappedName = "")
            :base(displayName, string.IsNullOrEmpty(arrangeAs) ? shufflePropertyName : arrangeAs, needIndex)
        {
            this.Order = order;
            this.IsReferenceObject = isReferenceObject || isReferencePropertyNeeded;
            this.PropertyNameToCompare = string.IsNullOrEmpty(compareMemberName) ? propertyNameToCompare : compareMemberName;
            Serialize = serialize; UseModelObjectComparison = useModelObjectComparison; IsGlobal = isGlobal;
            IndexPropertyName = indexPropertyName; UnwrappedName = unwrappedName;
        }

        /// <summary>
        /// The form the data-configuration options use: description and order, plus their flags.
        /// </summary>
        public CompareProperty(int propertyorder, string propertyDescription, bool isvalueCompareType, string modulename,
            string datacontext, bool subOptionValue) : this(propertyDescription, propertyorder)
        {
            IsValueCompareType = isvalueCompareType; ModuleName = modulename; DataContext = datacontext; SubOptionValue = subOptionValue;
        }

        public bool Serialize { get; private set; }
        public bool UseModelObjectComparison { get; private set; }
        public bool IsGlobal { get; private set; }
        public string IndexPropertyName { get; private set; }
        public string UnwrappedName { get; private set; }
        public bool IsValueCompareType { get; private set; }
        public string ModuleName { get; private set; }
        public string DataContext { get; private set; }
        public bool SubOptionValue { get; private set; }

        /// <summary>
        /// Name of the property collection items are sorted by (the shuffle property).
        /// </summary>
        public string ComparisonSortProperty { get { return ShufflePropertyName; } set { ShufflePropertyName = value; } }

        /// <summary>
        /// Order of node in the tree
        /// </summary>
        public int Order { get; set; }        

        /// <summary>
        /// Marks a property whose value is an object reached by reference rather than a plain
        /// value.
        /// </summary>
        public bool IsReferenceObject { get; private set; }
       
        /// <summary>
        /// Names the property on the referenced object to compare; empty by default.
        /// </summary>
        public string PropertyNameToCompare { get; private set; }
        
    }

    /// <summary>
    /// Attribute to use for collection property comprison
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class CompareNodeItem : CompareNodeBase
    {
        
        /// <summary>
        /// NodeItemDisplayName is only used when isCompositeObject is true.
        /// </summary>
        public CompareNodeItem(string displayName, bool isCompositeObject = false,string nodeItemDisplayName="",int order=0
            ,string shufflePropertyName = "",bool needIndex = false)
            : base(displayName,shufflePropertyName,needIndex)
        {
            this.NodeItemDisplayName = nodeItemDisplayName;
            this.IsCompositeObject = isCompositeObject;
            Order = order;
        }


        /// <summary>
        /// Is Item collection of complex objects or simple collection
        /// </summary>
        public bool IsCompositeObject { get; private set; }

        /// <summary>
        /// Display Name of bound Item Data if collection item is a complex object
        /// </summary>
        public string NodeItemDisplayName { get; set; }


        /// <summary>
        /// Defaults to 0, so collection nodes come before properties that keep the default order of
        /// 10.
        /// </summary>
        public int Order { get; private set; }
        
    }
    
    
}
