/*
 * Five search engine services, numbered 0 to 4 in declared order.
 */
namespace Velberex
{
    public enum SearchEngineService { Bing, DuckDuckGo, Google, Wikipedia, WolframAlpha }
}
