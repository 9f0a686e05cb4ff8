/*
 * Runtime checks that throw GuardException when a condition fails, with messages that quote the
 * checked expression's source text. IsTrue and IsFalse carry DoesNotReturnIf, so nullable flow
 * analysis assumes the condition held after they return. Both AreEqual overloads reduce to IsTrue
 * with a fixed expression string.
 */
namespace ELROLIA.Common.Framework {
    using System = global::System;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;
    public static class Guard {
        public static class Assert {
            /// <summary>
            /// CallerArgumentExpression fills in expression with the caller's argument text, so
            /// IsTrue(x &gt; 0) reports 'x &gt; 0'.
            /// </summary>
            public static void IsTrue([DoesNotReturnIf(false)] bool condition, [System.Runtime.CompilerServices.CallerArgumentExpression(nameof (condition))] string? expression = null) {
                if (!condition) throw new GuardException($"The expression '{expression}' was false but expected true.");
            }
            public static void IsFalse([DoesNotReturnIf(true)] bool condition, [System.Runtime.CompilerServices.CallerArgumentExpression(nameof (condition))] string? expression = null) {
                if (condition) throw new GuardException($"The expression '{expression}' was true but expected false.");
            }
            public static void IsNotNull([NotNull] object obj, [System.Runtime.CompilerServices.CallerArgumentExpression(nameof (obj))] string arg = null) {
                if (obj == null) throw new GuardException($"Expected '{arg}' to be not null but it was null.");
            }
            /// <summary>
            /// Fails if either sequence is null or if their lengths or elements differ. The message
            /// shows the fixed text passed here, not the caller's arguments.
            /// </summary>
            public static void AreEqual(System.Collections.Generic.IEnumerable<byte> a, System.Collections.Generic.IEnumerable<byte> b) {
                IsTrue(a != null && b != null && a.SequenceEqual(b), "a is not null && b is not null && a.SequenceEqual(b)");
            }
            public static void AreEqual(int a, int b) {
                IsTrue(a == b, "a == b");
            }
        }
    }
}
