// Stand-in for SqlSugar's queryable (SqlSugar is not served by NuGet here): builds one SELECT with
// ORDER BY, LIMIT and OFFSET, then loads each included one-to-many navigation by the parent's key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace SqlSugar
{
    public interface ISugarQueryable<T>
    {
        ISugarQueryable<T> Includes<TReturn>(Expression<Func<T, List<TReturn>>> include);

        ISugarQueryable<T> OrderByDescending(Expression<Func<T, object>> expression);

        ISugarQueryable<T> Skip(int count);

        ISugarQueryable<T> Take(int count);

        List<T> ToList();

        int Count();
    }

    internal class SugarQueryable<T> : ISugarQueryable<T>
    {
        private readonly SqlSugarClient _client;
        private readonly List<PropertyInfo> _includes = new List<PropertyInfo>();
        private string _orderBy = "";
        private int _skip;
        private int _take = -1;

        public SugarQueryable(SqlSugarClient client) => _client = client;

        public ISugarQueryable<T> Includes<TReturn>(Expression<Func<T, List<TReturn>>> include)
        {
            _includes.Add((PropertyInfo)((MemberExpression)include.Body).Member);
            return this;
        }

        public ISugarQueryable<T> OrderByDescending(Expression<Func<T, object>> expression)
        {
            Expression body = expression.Body is UnaryExpression convert ? convert.Operand : expression.Body;
            // Only the last OrderByDescending call counts, because each call replaces _orderBy,
            // whereas SqlSugar keeps the earlier orderings and adds the new one after them.
            _orderBy = $"ORDER BY {((MemberExpression)body).Member.Name} DESC";
            return this;
        }

        public ISugarQueryable<T> Skip(int count)
        {
            _skip = count;
            return this;
        }

        public ISugarQueryable<T> Take(int count)
        {
            _take = count;
            return this;
        }

        public List<T> ToList()
        {
            List<T> rows = _client.Select(typeof(T), $"{_orderBy} LIMIT @p0 OFFSET @p1", _take, _skip).Cast<T>().ToList();
            PropertyInfo key = typeof(T).GetProperties().First(p => p.GetCustomAttribute<SugarColumnAttribute>()?.IsPrimaryKey == true);
            foreach (PropertyInfo navigation in _includes)
            {
                Type childType = navigation.PropertyType.GetGenericArguments()[0];
                string foreignKey = navigation.GetCustomAttribute<NavigateAttribute>().Name;
                foreach (T row in rows)
                {
                    IList children = (IList)Activator.CreateInstance(navigation.PropertyType);
                    foreach (object child in _client.Select(childType, $"WHERE {foreignKey} = @p0", key.GetValue(row)))
                        children.Add(child);
                    navigation.SetValue(row, children);
                }
            }
            return rows;
        }

        public int Count() => (int)_client.Scalar($"SELECT COUNT(*) FROM {typeof(T).Name}");
    }
}
