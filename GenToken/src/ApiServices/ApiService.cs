namespace GenToken.ApiServices.ApiService
{
    /// <summary>
    /// One entry of tsconfig1.json: an object holding its value under "Default".
    /// </summary>
    public class ConnectionStrings
    {
        public string Default { get; set; }
    }
}
