// Stand-in for InStore.SimpleLogging.MdcLogger (a private logging package): keeps operation
// context values in NLog's scope context so layouts can print them (${scopeproperty:METHOD}).
using System;
using System.Collections.Generic;
using NLog;

namespace InStore.SimpleLogging
{
    /// <summary>
    /// Pushes and pops named operation-context values. Values pushed under one key stack up, and a
    /// pop brings back the value pushed before it.
    /// </summary>
    public static class MdcLogger
    {
        [ThreadStatic]
        private static Dictionary<string, Stack<IDisposable>> scopes;

        /// <summary>
        /// Sets the context value for the key until the matching pop.
        /// </summary>
        public static void PushOperationContext(string key, string value)
        {
            if (scopes == null) scopes = new Dictionary<string, Stack<IDisposable>>();
            if (!scopes.TryGetValue(key, out var stack)) scopes[key] = stack = new Stack<IDisposable>();
            stack.Push(ScopeContext.PushProperty(key, value));
        }

        /// <summary>
        /// Removes the last value pushed under the key, bringing back the one before it.
        /// </summary>
        public static void PopOperationContext(string key)
        {
            if (scopes != null && scopes.TryGetValue(key, out var stack) && stack.Count > 0)
                stack.Pop().Dispose();
        }
    }
}
