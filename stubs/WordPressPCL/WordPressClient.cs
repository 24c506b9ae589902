// Stand-in for the WordPressPCL package: reads a WordPress blog's posts from its REST API.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WordPressPCL.Models;

namespace WordPressPCL
{
    public class WordPressClient
    {
        public WordPressClient(string address)
        {
            Posts = new PostsClient(address);
        }

        public PostsClient Posts { get; }
    }

    public class PostsClient
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly string address;

        public PostsClient(string address)
        {
            this.address = address;
        }

        public async Task<IEnumerable<Post>> GetAll()
        {
            // This sends one request, so it gets only the API's first page of posts, whereas
            // WordPressPCL's GetAll fetches every page.
            var json = await http.GetStringAsync(address + "wp/v2/posts");
            return JsonConvert.DeserializeObject<List<Post>>(json);
        }
    }
}

namespace WordPressPCL.Models
{
    public class Post
    {
        public RenderedText Title { get; set; }
        public RenderedText Content { get; set; }
        public List<int> Categories { get; set; }
    }

    public class RenderedText
    {
        public string Rendered { get; set; }
    }
}
