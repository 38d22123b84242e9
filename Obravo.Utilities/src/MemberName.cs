/*
 * Returns the name of the member a lambda refers to, as a string. Every For overload passes the
 * lambda body to FindMemberName, which defers to FindMember. A method call yields the method name,
 * and a field or property access yields the member name. The instance argument is never read; it
 * only lets the compiler infer T.
 */
using System;
using System.Linq.Expressions;

namespace Obravo.Utilities
{
    public static class MemberName
    {
        public static string For<T>(T instance, Expression<Action<T>> expression)
        {
            return FindMemberName(expression.Body);
        }

        public static string For<T>(Expression<Action<T>> expression)
        {
            return FindMemberName(expression.Body);
        }

        public static string For(Expression<Action> expression)
        {
            return FindMemberName(expression.Body);
        }

        public static string For<T, TResult>(T instance, Expression<Func<T, TResult>> expression)
        {
            return FindMemberName(expression.Body);
        }

        public static string For<T, TResult>(Expression<Func<T, TResult>> expression)
        {
            return FindMemberName(expression.Body);
        }

        public static string For<TResult>(Expression<Func<TResult>> expression)
        {
            return FindMemberName(expression.Body);
        }

        private static string FindMemberName(Expression expression)
        {
            return FindMember(expression);
        }

        private static string FindMember(Expression expression)
        {
            if (expression is MethodCallExpression methodCall)
            {
                return methodCall.Method.Name;
            }

            // For a chain such as x => x.Address.City, only the outermost access is examined, so
            // the result is City.
            if (expression is MemberExpression member)
            {
                return member.Member.Name;
            }

            var exception = new ArgumentException("Invalid expression", nameof(expression));
            exception.Data.Add("Expression", expression.ToString());

            throw exception;
        }
    }
}
