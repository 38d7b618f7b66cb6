/*
 * Shared LitJson types. PropertyMetadata records a member, whether it is a field and its type. The
 * delegates define importers, exporters and wrapper factories, in plain and generic forms.
 * Condition lists the contexts a value can appear in, such as inside an array or object.
 */
namespace LitJson
{
    using System;
    using System.Reflection;
    using UnityEngine;

    internal struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool IsField;
        public Type Type;
    }

    internal delegate object ImporterFunc(object input);

    public delegate TValue ImporterFunc<TJson,TValue> (TJson input);
    internal delegate void ExporterFunc(object obj, JsonWriter writer);

    public delegate void ExporterFunc<T> (T obj, JsonWriter writer);

    /// <summary>
    /// Provides a factory for JsonData wrapper objects.
    /// </summary>
    public delegate IJsonWrapper WrapperFactory();

    internal enum Condition { InArray, InObject, NotAProperty, Property, Value }
}
