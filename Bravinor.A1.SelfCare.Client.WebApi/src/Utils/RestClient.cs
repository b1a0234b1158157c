using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Model;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.Utils
{
	/// <summary>
	/// Sends the calls of the attributed wrapper methods. The HTTP verb and the route come from the
	/// [Get]/[Post]/[Put]/[Delete] attribute of the method whose name is passed (by default the
	/// calling method's name); {Name} placeholders in the route are filled from the request's
	/// same-named properties. GET (and DELETE without a body) put the request's other properties
	/// into the query string, POST and PUT send the request as JSON. Calls that are not [Anonymous]
	/// refresh the token through TokenHandlerAsync and carry it as a bearer token. A reply that is
	/// not a success status is thrown as a WebApiException built from the error body.
	/// </summary>
	public abstract class RestClient
	{
		/// <summary>
		/// How long a reply asked to be cached (needsCaching) is reused: one minute.
		/// </summary>
		private static readonly TimeSpan CacheLifetime = TimeSpan.FromMinutes(1);

		/// <summary>
		/// Header that carries CorrelationId.
		/// </summary>
		public const string CorrelationIdHeader = "X-Correlation-ID";

		/// <summary>
		/// Route of every attributed method in this assembly, by method name; the names are unique,
		/// so the name alone finds the route. Built once, on first use.
		/// </summary>
		private static readonly Lazy<Dictionary<string, Route>> _routes = new Lazy<Dictionary<string, Route>>(FindRoutes);

		private static readonly ConcurrentDictionary<Type, PropertyInfo[]> _properties = new ConcurrentDictionary<Type, PropertyInfo[]>();

		private static readonly Regex _placeholder = new Regex(@"\{(\w+)\}");

		private static readonly JsonSerializerSettings _readSettings = new JsonSerializerSettings { Converters = { new KnownTypeConverter() } };

		/// <summary>
		/// Reply bodies of cached calls, keyed by verb and route with its query string.
		/// </summary>
		private readonly ConcurrentDictionary<string, CachedReply> _cache = new ConcurrentDictionary<string, CachedReply>();

		protected RestClient(HttpClient httpClient)
		{
			Client = httpClient;
		}

		/// <summary>
		/// The HttpClient every call goes through; routes are relative to its BaseAddress.
		/// </summary>
		protected HttpClient Client { get; }

		/// <summary>
		/// Access token sent as "Authorization: Bearer" on calls that need a signed-in user.
		/// </summary>
		public string Token { get; set; }

		/// <summary>
		/// Expiry of Token; null when unknown.
		/// </summary>
		public DateTime? TokenExpires { get; set; }

		/// <summary>
		/// Token used to obtain a new access token.
		/// </summary>
		public string RefreshToken { get; set; }

		/// <summary>
		/// Sent as the User-Agent header of every call when set.
		/// </summary>
		public string UserAgent { get; set; }

		/// <summary>
		/// Sent in the X-Correlation-ID header of every call when set.
		/// </summary>
		public string CorrelationId { get; set; }

		/// <summary>
		/// Called before every call that carries the user's token, so a subclass can refresh the
		/// token first. Returns true when the token was replaced; the base version does nothing
		/// and returns false.
		/// </summary>
		public virtual Task<bool> TokenHandlerAsync()
		{
			return Task.FromResult(false);
		}

		/// <summary>
		/// Sends the call of method <paramref name="methodName"/> and reads the reply as T.
		/// </summary>
		/// <param name="request">Fills the route's placeholders; the query string of a GET, the JSON body of a POST or PUT.</param>
		/// <param name="methodName">Attributed method whose route is used; by default the caller.</param>
		/// <param name="queryString">When given, appended to the route as it is, in place of the query built from the request.</param>
		/// <param name="needsCaching">Reuses the reply of the same call for one minute.</param>
		/// <param name="deleteWithBody">A DELETE sends the request as a JSON body instead of the query string.</param>
		/// <param name="ignoreVersion">Accepted for the calls that pass it. This client adds no API version of its own (routes that need one carry it in the path), so there is nothing for it to leave out.</param>
		/// <param name="additionalHeaders">The call carries its own Authorization (such as a Basic one), so no bearer token is set on it.</param>
		/// <param name="headers">Fills extra headers for this one call.</param>
		/// <param name="auth">False sends the call without the user's token, like an [Anonymous] method.</param>
		public async Task<T> SendAsync<T>(object request = null, [CallerMemberName] string methodName = null, string queryString = null,
			bool needsCaching = false, bool deleteWithBody = false, bool ignoreVersion = false, bool additionalHeaders = false,
			Action<Dictionary<string, string>> headers = null, bool auth = true)
		{
			Route route = FindRoute(methodName);
			string url = BuildUrl(route, request, queryString, deleteWithBody);
			string cacheKey = route.Method.Method + " " + url;

			CachedReply cached;
			if (needsCaching && _cache.TryGetValue(cacheKey, out cached) && cached.Expires > DateTime.UtcNow)
			{
				return Deserialize<T>(cached.Body);
			}

			using (HttpResponseMessage response = await SendRequestAsync(route, url, request, deleteWithBody, additionalHeaders, headers, auth, HttpCompletionOption.ResponseContentRead))
			{
				string body = await response.Content.ReadAsStringAsync();
				if (needsCaching)
				{
					_cache[cacheKey] = new CachedReply(DateTime.UtcNow.Add(CacheLifetime), body);
				}

				return Deserialize<T>(body);
			}
		}

		/// <summary>
		/// Sends the call of method <paramref name="methodName"/> without a request.
		/// </summary>
		/// <param name="needsCaching">Reuses the reply of the same call for one minute.</param>
		public Task<T> SendAsync<T>(string methodName, bool needsCaching)
		{
			return SendAsync<T>(null, methodName, null, needsCaching);
		}

		/// <summary>
		/// Sends the call of method <paramref name="methodName"/>; the reply body is not read.
		/// </summary>
		/// <param name="request">Fills the route's placeholders; the query string of a GET, the JSON body of a POST or PUT.</param>
		/// <param name="methodName">Attributed method whose route is used; by default the caller.</param>
		/// <param name="queryString">When given, appended to the route as it is, in place of the query built from the request.</param>
		/// <param name="deleteWithBody">A DELETE sends the request as a JSON body instead of the query string.</param>
		/// <param name="headers">Fills extra headers for this one call.</param>
		public async Task SendAsync(object request = null, [CallerMemberName] string methodName = null, string queryString = null,
			bool deleteWithBody = false, Action<Dictionary<string, string>> headers = null)
		{
			Route route = FindRoute(methodName);
			string url = BuildUrl(route, request, queryString, deleteWithBody);

			using (await SendRequestAsync(route, url, request, deleteWithBody, false, headers, true, HttpCompletionOption.ResponseContentRead))
			{
			}
		}

		/// <summary>
		/// Sends the call of method <paramref name="methodName"/> and returns the reply body as a
		/// stream (PDF or CSV files).
		/// </summary>
		public async Task<Stream> GetStreamAsync(object request, [CallerMemberName] string methodName = null)
		{
			Route route = FindRoute(methodName);
			string url = BuildUrl(route, request, null, false);
			HttpResponseMessage response = await SendRequestAsync(route, url, request, false, false, null, true, HttpCompletionOption.ResponseHeadersRead);

			return await response.Content.ReadAsStreamAsync();
		}

		private async Task<HttpResponseMessage> SendRequestAsync(Route route, string url, object request, bool deleteWithBody,
			bool additionalHeaders, Action<Dictionary<string, string>> headers, bool auth, HttpCompletionOption completion)
		{
			bool withToken = auth && !route.Anonymous && !additionalHeaders;
			if (withToken)
			{
				// Only here: the refresh call itself is [Anonymous], and TokenHandlerAsync is not re-entrant.
				await TokenHandlerAsync();
			}

			using (HttpRequestMessage message = new HttpRequestMessage(route.Method, new Uri(url, UriKind.Relative)))
			{
				if (withToken && !string.IsNullOrEmpty(Token))
				{
					message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Token);
				}

				if (!string.IsNullOrEmpty(UserAgent))
				{
					message.Headers.TryAddWithoutValidation("User-Agent", UserAgent);
				}

				if (!string.IsNullOrEmpty(CorrelationId))
				{
					message.Headers.TryAddWithoutValidation(CorrelationIdHeader, CorrelationId);
				}

				if (headers != null)
				{
					Dictionary<string, string> extra = new Dictionary<string, string>();
					headers(extra);
					foreach (KeyValuePair<string, string> header in extra)
					{
						message.Headers.TryAddWithoutValidation(header.Key, header.Value);
					}
				}

				if (request != null && HasBody(route.Method, deleteWithBody))
				{
					message.Content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
				}

				HttpResponseMessage response = await Client.SendAsync(message, completion);
				if (!response.IsSuccessStatusCode)
				{
					using (response)
					{
						throw await CreateExceptionAsync(response, route, url);
					}
				}

				return response;
			}
		}

		private static async Task<WebApiException> CreateExceptionAsync(HttpResponseMessage response, Route route, string url)
		{
			string body = response.Content == null ? null : await response.Content.ReadAsStringAsync();
			ErrorModel error = null;
			try
			{
				error = string.IsNullOrWhiteSpace(body) ? null : JsonConvert.DeserializeObject<ErrorModel>(body);
			}
			catch (JsonException)
			{
			}

			if (error == null)
			{
				error = new ErrorModel { ErrorMessage = response.ReasonPhrase };
			}

			string message = string.Format("{0} {1} answered {2} ({3}).", route.Method.Method, url, (int)response.StatusCode, response.StatusCode);
			return new WebApiException(message, null)
			{
				HttpStatusCode = response.StatusCode,
				ErrorCode = error.ErrorCode,
				ErrorMessage = error.ErrorMessage,
				LocalizedErrorMessage = error.LocalizedErrorMessage,
				ValidationErrors = error.ValidationErrors,
				WebApiStackTrace = error.StackTrace,
				ErrorModel = error,
			};
		}

		private static T Deserialize<T>(string body)
		{
			if (string.IsNullOrWhiteSpace(body))
			{
				return default(T);
			}

			return JsonConvert.DeserializeObject<T>(body, _readSettings);
		}

		private static bool HasBody(HttpMethod method, bool deleteWithBody)
		{
			return method == HttpMethod.Post || method == HttpMethod.Put || (method == HttpMethod.Delete && deleteWithBody);
		}

		/// <summary>
		/// Fills the route's placeholders and appends the query: the given queryString as it is,
		/// or, when the request does not travel as a body, the request's other set properties.
		/// </summary>
		private static string BuildUrl(Route route, object request, string queryString, bool deleteWithBody)
		{
			HashSet<string> used = new HashSet<string>();
			PropertyInfo[] properties = request == null ? new PropertyInfo[0] : GetProperties(request.GetType());

			string path = _placeholder.Replace(route.Path, match =>
			{
				string name = match.Groups[1].Value;
				used.Add(name);
				PropertyInfo property = properties.FirstOrDefault(p => p.Name == name);
				object value = property == null ? null : property.GetValue(request);
				return value == null ? string.Empty : Uri.EscapeDataString(Format(value));
			});

			if (queryString != null)
			{
				return path + queryString;
			}

			if (request == null || HasBody(route.Method, deleteWithBody) || request is IEnumerable)
			{
				return path;
			}

			List<string> pairs = new List<string>();
			foreach (PropertyInfo property in properties)
			{
				if (used.Contains(property.Name))
				{
					continue;
				}

				object value = property.GetValue(request);
				IEnumerable values = value is string ? null : value as IEnumerable;
				foreach (object item in values != null ? values.Cast<object>() : new[] { value })
				{
					if (item != null && IsSimple(item.GetType()) && Format(item) != string.Empty)
					{
						pairs.Add(Uri.EscapeDataString(property.Name) + "=" + Uri.EscapeDataString(Format(item)));
					}
				}
			}

			if (pairs.Count == 0)
			{
				return path;
			}

			string query = string.Join("&", pairs);
			if (path.IndexOf('?') < 0)
			{
				return path + "?" + query;
			}

			return path.EndsWith("?") || path.EndsWith("&") ? path + query : path + "&" + query;
		}

		/// <summary>
		/// Public readable and writable properties; of a property hidden with "new" only the most
		/// derived one is kept.
		/// </summary>
		private static PropertyInfo[] GetProperties(Type type)
		{
			return _properties.GetOrAdd(type, t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
				.GroupBy(p => p.Name)
				.Select(g => g.OrderByDescending(p => Depth(p.DeclaringType)).First())
				.ToArray());
		}

		private static int Depth(Type type)
		{
			int depth = 0;
			for (Type t = type; t != null; t = t.BaseType)
			{
				depth++;
			}

			return depth;
		}

		private static bool IsSimple(Type type)
		{
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
				|| type == typeof(DateTimeOffset) || type == typeof(Guid) || type == typeof(TimeSpan);
		}

		/// <summary>
		/// Enum values as their names, dates as yyyy-MM-ddTHH:mm:ss, numbers in the invariant culture.
		/// </summary>
		private static string Format(object value)
		{
			if (value is DateTime)
			{
				return ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
			}

			if (value is DateTimeOffset)
			{
				return ((DateTimeOffset)value).ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
			}

			IFormattable formattable = value as IFormattable;
			return formattable != null && !(value is Enum) ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
		}

		private static Route FindRoute(string methodName)
		{
			Route route;
			if (methodName == null || !_routes.Value.TryGetValue(methodName, out route))
			{
				throw new InvalidOperationException(string.Format("No method named '{0}' carries a route attribute.", methodName));
			}

			return route;
		}

		private static Dictionary<string, Route> FindRoutes()
		{
			Dictionary<string, Route> routes = new Dictionary<string, Route>();
			foreach (Type type in typeof(RestClient).Assembly.GetTypes())
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
				{
					HttpAttribute http = method.GetCustomAttribute<HttpAttribute>();
					if (http != null && !routes.ContainsKey(method.Name))
					{
						routes.Add(method.Name, new Route(http.Method, http.Path ?? string.Empty, method.GetCustomAttribute<AnonymousAttribute>() != null));
					}
				}
			}

			return routes;
		}

		private sealed class Route
		{
			public Route(HttpMethod method, string path, bool anonymous)
			{
				Method = method;
				Path = path;
				Anonymous = anonymous;
			}

			public HttpMethod Method { get; }

			public string Path { get; }

			public bool Anonymous { get; }
		}

		private sealed class CachedReply
		{
			public CachedReply(DateTime expires, string body)
			{
				Expires = expires;
				Body = body;
			}

			public DateTime Expires { get; }

			public string Body { get; }
		}
	}
}
