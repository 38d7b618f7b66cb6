/*
 * Declares an attribute whose constructor takes a Type and keeps nothing, so applying it only tags
 * the target.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
