using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using SelvaRa.Localize;

namespace SelvaRa.Scanner.Tools
{
	/// <summary>
	/// Writes an object tree (a template, or the designer's clipboard) as XML and reads it back.
	/// Only properties marked [Stored] are kept: Value properties as attributes, in their
	/// TypeConverter's invariant text (enums by member name); Entity properties as child
	/// elements, a list holding one element per item. Every object element names its type in a
	/// "type" attribute.
	/// </summary>
	public class XmlSerializationManager
	{
		private const string TypeAttribute = "type";

		public void Serialize(object obj, string fileName)
		{
			using (var stream = File.Create(fileName))
				Serialize(obj, stream);
		}

		public void Serialize(object obj, Stream stream)
		{
			using (var w = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
				Write(w, obj);
		}

		public void Serialize(object obj, TextWriter writer)
		{
			using (var w = XmlWriter.Create(writer, new XmlWriterSettings { Indent = true }))
				Write(w, obj);
		}

		public object DeSerialize(string fileName)
		{
			using (var stream = File.OpenRead(fileName))
				return DeSerialize(stream);
		}

		public object DeSerialize(Stream stream)
		{
			var doc = new XmlDocument();
			doc.Load(stream);
			return Read(doc.DocumentElement);
		}

		public object DeSerialize(TextReader reader)
		{
			var doc = new XmlDocument();
			doc.Load(reader);
			return Read(doc.DocumentElement);
		}

		/// <summary>Stored properties in declaration order, most derived type first.</summary>
		private static IEnumerable<MetaProperty> StoredProperties(Type type)
		{
			MetaType mt = TypeUtils.FindMetaType(type);
			return type.GetProperties().Select(p => mt.FindProperty(p.Name)).Where(p => p != null);
		}

		private static void Write(XmlWriter w, object obj)
		{
			Type type = obj.GetType();
			w.WriteStartElement(type.Name);
			w.WriteAttributeString(TypeAttribute, type.FullName);
			var entities = new List<MetaProperty>();
			foreach (MetaProperty mp in StoredProperties(type))
			{
				object value = mp.GetValue(obj);
				if (value == null || !mp.NeedSerialize(obj, value))
					continue;
				if (mp.StoredMode == StoredModes.Entity)
					entities.Add(mp);
				else
					w.WriteAttributeString(mp.Name, value is Enum ? value.ToString() : mp.Converter.ConvertToInvariantString(value));
			}
			foreach (MetaProperty mp in entities)
			{
				object value = mp.GetValue(obj);
				w.WriteStartElement(mp.Name);
				if (value is IList list)
					foreach (object item in list)
						Write(w, item);
				else
					Write(w, value);
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}

		private static object Read(XmlElement e)
		{
			Type type = TypeUtils.FindType(e.GetAttribute(TypeAttribute));
			if (type == null)
				throw new InvalidDataException("Unknown type " + e.GetAttribute(TypeAttribute));
			object obj = Activator.CreateInstance(type);
			ReadInto(e, obj);
			return obj;
		}

		private static void ReadInto(XmlElement e, object obj)
		{
			MetaType mt = TypeUtils.FindMetaType(obj.GetType());
			var values = new List<KeyValuePair<MetaProperty, object>>();
			foreach (XmlAttribute a in e.Attributes)
			{
				MetaProperty mp = mt.FindProperty(a.Name);
				if (mp != null && mp.StoredMode == StoredModes.Value && mp.PropertyInfo.CanWrite)
					values.Add(new KeyValuePair<MetaProperty, object>(mp, mp.Converter.ConvertFromInvariantString(a.Value)));
			}
			foreach (var v in values)
				v.Key.SetValue(obj, v.Value);
			// A setter may reset another property (McField.Type presets Options and Number), so
			// values changed by later setters are set again.
			foreach (var v in values)
				if (!Equals(v.Key.GetValue(obj), v.Value))
					v.Key.SetValue(obj, v.Value);

			foreach (XmlElement child in e.ChildNodes.OfType<XmlElement>())
			{
				MetaProperty mp = mt.FindProperty(child.Name);
				if (mp == null) continue;
				object current = mp.GetValue(obj);
				if (current is IList list)
				{
					foreach (XmlElement item in child.ChildNodes.OfType<XmlElement>())
						AddItem(list, Read(item));
				}
				else if (current != null)
					ReadInto(child.ChildNodes.OfType<XmlElement>().First(), current);
				else
					mp.SetValue(obj, Read(child.ChildNodes.OfType<XmlElement>().First()));
			}
		}

		/// <summary>A typed Add of the collection (which sets the item's parent) is preferred.</summary>
		private static void AddItem(IList list, object item)
		{
			MethodInfo add = list.GetType().GetMethods().FirstOrDefault(m => m.Name == "Add"
				&& m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType != typeof(object)
				&& m.GetParameters()[0].ParameterType.IsInstanceOfType(item));
			if (add != null)
				add.Invoke(list, new[] { item });
			else
				list.Add(item);
		}
	}
}
