// Stands in for "YamlSerializer for .NET" (System.Yaml.Serialization), which is not served: the
// YamlSerializer class the view models call, handing the YAML work on to YamlDotNet. Each object is tagged
// with its type name (!Namespace.Type) so text reads back without the caller naming the type; an object
// met again in the graph is written once (anchor) and referred to (alias); the YamlSerialize attributes
// choose the members, and members that are not data (Caliburn.Micro's base-class members, delegates,
// window managers) are not written, nor are members whose value is null (reading leaves them as constructed).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using YamlDotNet.Core;
using YamlDotNet.Core.Events;
using YamlDotNet.Serialization;

namespace System.Yaml.Serialization
{
    public class YamlSerializer
    {
        /// <summary>Set by the caller before it writes a file that holds errors; kept for the caller.</summary>
        public static bool haserr;

        public string Serialize(object obj)
        {
            var sw = new StringWriter();
            new SerializerBuilder().WithMaximumRecursion(1000).ConfigureDefaultValuesHandling(DefaultValuesHandling.OmitNull).WithTypeResolver(new YamlDotNet.Serialization.TypeResolvers.DynamicTypeResolver())
                .WithTypeInspector(inner => new MemberInspector(inner))
                .WithEventEmitter(next => new TagEmitter(next), w => w.OnBottom())
                .Build().Serialize(sw, obj);
            return sw.ToString();
        }

        /// <summary>Reads every document of the text; <paramref name="types"/> are looked up first for tags.</summary>
        public object[] Deserialize(string yaml, params Type[] types)
        {
            var des = new DeserializerBuilder()
                .WithTypeInspector(inner => new MemberInspector(inner))
                .WithNodeTypeResolver(new TagResolver(types), w => w.OnTop())
                .Build();
            var parser = new Parser(new StringReader(yaml));
            parser.Consume<StreamStart>();
            var result = new List<object>();
            while (parser.Accept<DocumentStart>(out _)) result.Add(des.Deserialize(parser));
            return result.ToArray();
        }

        public object[] DeserializeFromFile(string path, params Type[] types) => Deserialize(File.ReadAllText(path), types);

        internal static string TypeName(Type t) =>
            t.IsArray ? TypeName(t.GetElementType()) + "[]"
            : t.IsGenericType ? t.GetGenericTypeDefinition().FullName + "[" + string.Join(",", t.GetGenericArguments().Select(TypeName)) + "]"
            : t.FullName;

        /// <summary>Writes the type tag on the root, every object, and lists, dictionaries and values held under another static type.</summary>
        sealed class TagEmitter : YamlDotNet.Serialization.EventEmitters.ChainedEventEmitter
        {
            bool root = true;
            public TagEmitter(IEventEmitter next) : base(next) { }
            bool Differs(IObjectDescriptor s) { bool r = root; root = false; return s.Value != null && (r || s.Type != s.StaticType); }
            public override void Emit(MappingStartEventInfo e, IEmitter emitter)
            {
                if (Differs(e.Source) || !(e.Source.Value is IDictionary)) { e.Tag = "!" + TypeName(e.Source.Type); e.IsImplicit = false; }
                base.Emit(e, emitter);
            }
            public override void Emit(SequenceStartEventInfo e, IEmitter emitter)
            {
                if (Differs(e.Source)) { e.Tag = "!" + TypeName(e.Source.Type); e.IsImplicit = false; }
                base.Emit(e, emitter);
            }
            public override void Emit(ScalarEventInfo e, IEmitter emitter)
            {
                if (Differs(e.Source)) { e.Tag = "!" + TypeName(e.Source.Type); e.IsPlainImplicit = e.IsQuotedImplicit = false; }
                if (e.Source.Value is string str && str.IndexOf('\r') >= 0) e.Style = ScalarStyle.DoubleQuoted; // block styles would lose \r
                base.Emit(e, emitter);
            }
        }

        /// <summary>Turns a !Type tag back into the type: the given types first, then every loaded assembly.</summary>
        sealed class TagResolver : INodeTypeResolver
        {
            readonly Type[] given;
            static readonly Dictionary<string, Type> cache = new Dictionary<string, Type>();
            public TagResolver(Type[] types) { given = types ?? Type.EmptyTypes; }

            public bool Resolve(NodeEvent nodeEvent, ref Type currentType)
            {
                var tag = nodeEvent.Tag;
                if (tag.IsEmpty || tag.IsNonSpecific || !tag.IsLocal || tag.Value.Length < 2) return false;
                currentType = Find(tag.Value.Substring(1)) ?? throw new YamlException(nodeEvent.Start, nodeEvent.End, "Unknown type " + tag.Value);
                return true;
            }

            Type Find(string name)
            {
                Type t = given.FirstOrDefault(g => TypeName(g) == name);
                if (t != null) return t;
                lock (cache) if (cache.TryGetValue(name, out t)) return t;
                if (name.EndsWith("[]")) t = Find(name.Substring(0, name.Length - 2))?.MakeArrayType();
                else if (name.EndsWith("]"))
                {
                    int open = name.IndexOf('['), depth = 0, start = open + 1;
                    var args = new List<Type>();
                    for (int i = start; i < name.Length; i++)
                    {
                        char c = name[i];
                        if (c == '[') depth++;
                        else if ((c == ',' || c == ']') && depth == 0) { args.Add(Find(name.Substring(start, i - start))); start = i + 1; }
                        else if (c == ']') depth--;
                    }
                    t = Find(name.Substring(0, open))?.MakeGenericType(args.ToArray());
                }
                else t = Type.GetType(name) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null);
                if (t != null) lock (cache) cache[name] = t;
                return t;
            }
        }

        /// <summary>The members written and read: public read/write properties and fields that are data
        /// (IsData), less those marked Never; Content members, and unmarked collection properties, also when
        /// read-only. An enum value is written under the first member declared with it (aliases share values,
        /// and ToString() may give any of them).</summary>
        sealed class MemberInspector : YamlDotNet.Serialization.TypeInspectors.TypeInspectorSkeleton
        {
            readonly ITypeInspector inner;
            static readonly Dictionary<Type, IPropertyDescriptor[]> cache = new Dictionary<Type, IPropertyDescriptor[]>();
            public MemberInspector(ITypeInspector inner) { this.inner = inner; }
            public override string GetEnumName(Type enumType, string name) => inner.GetEnumName(enumType, name);
            public override string GetEnumValue(object enumValue) =>
                enumValue.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => Equals(f.GetValue(null), enumValue))?.Name
                ?? inner.GetEnumValue(enumValue);

            public override IEnumerable<IPropertyDescriptor> GetProperties(Type type, object container)
            {
                lock (cache)
                {
                    if (!cache.TryGetValue(type, out var list)) cache[type] = list = Members(type).ToArray();
                    return list;
                }
            }

            static IEnumerable<IPropertyDescriptor> Members(Type type)
            {
                var seen = new HashSet<string>();
                // most derived first, so a "new" member hides the base one of the same name
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (var m in t.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        var p = m as PropertyInfo; var f = m as FieldInfo;
                        if ((p == null && f == null) || (p != null && (p.GetIndexParameters().Length > 0 || p.GetGetMethod() == null))) continue;
                        if (!seen.Add(m.Name)) continue;
                        if (!IsData(t, p?.PropertyType ?? f.FieldType)) continue;
                        var attr = (YamlSerializeAttribute)Attribute.GetCustomAttributes(m, typeof(YamlSerializeAttribute), true).FirstOrDefault();
                        var mode = attr?.SerializeMethod ?? YamlSerializeMethod.Assign;
                        if (mode == YamlSerializeMethod.Never) continue;
                        // An unmarked read-only collection property is written by content and filled in place.
                        bool content = mode == YamlSerializeMethod.Content
                            || (attr == null && p != null && p.GetSetMethod() == null && !p.PropertyType.IsArray
                                && (typeof(IList).IsAssignableFrom(p.PropertyType) || typeof(IDictionary).IsAssignableFrom(p.PropertyType)));
                        MethodInfo setter = p?.GetSetMethod(attr != null);
                        if (!content && (p != null ? setter == null : f.IsInitOnly)) continue;
                        yield return new Member(m, p?.PropertyType ?? f.FieldType, content);
                    }
            }
        }

        /// <summary>Members that are not data of the object: those declared by Caliburn.Micro's base
        /// classes (Screen.Parent, DisplayName, ...), delegates, and window managers.</summary>
        static bool IsData(Type declaringType, Type memberType) =>
            declaringType.Namespace != "Caliburn.Micro"
            && !typeof(Delegate).IsAssignableFrom(memberType)
            && !(memberType.FullName == "Caliburn.Micro.IWindowManager" || memberType.GetInterfaces().Any(i => i.FullName == "Caliburn.Micro.IWindowManager"));

        sealed class Member : IPropertyDescriptor
        {
            readonly MemberInfo member; readonly bool content;
            public Member(MemberInfo m, Type type, bool content) { member = m; Type = type; this.content = content; }
            public string Name => member.Name;
            public Type Type { get; }
            public Type TypeOverride { get; set; }
            public int Order { get; set; }
            public ScalarStyle ScalarStyle { get; set; }
            public bool CanWrite => true;
            public bool AllowNulls => true;
            public bool Required => false;
            public Type ConverterType => null;
            public T GetCustomAttribute<T>() where T : Attribute => (T)Attribute.GetCustomAttributes(member, typeof(T), true).FirstOrDefault();

            object Get(object target) => member is PropertyInfo p ? p.GetValue(target, null) : ((FieldInfo)member).GetValue(target);

            public IObjectDescriptor Read(object target)
            {
                var v = Get(target);
                return new ObjectDescriptor(v, TypeOverride ?? v?.GetType() ?? Type, Type, ScalarStyle);
            }

            public void Write(object target, object value)
            {
                if (content && value != null)
                {
                    var existing = Get(target);
                    if (existing is IList list && !list.IsFixedSize && !ReferenceEquals(existing, value))
                    { list.Clear(); foreach (var item in (IEnumerable)value) list.Add(item); return; }
                    if (existing is IDictionary dict && !ReferenceEquals(existing, value))
                    { dict.Clear(); foreach (DictionaryEntry e in (IDictionary)value) dict.Add(e.Key, e.Value); return; }
                }
                if (member is PropertyInfo p) { var set = p.GetSetMethod(true); if (set != null) set.Invoke(target, new[] { value }); }
                else if (!((FieldInfo)member).IsInitOnly) ((FieldInfo)member).SetValue(target, value);
            }
        }
    }
}
