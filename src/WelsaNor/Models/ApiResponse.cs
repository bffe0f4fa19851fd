/*
 * Defines a response body that carries one optional message string.
 */
namespace WelsaNor.Models;

public class ApiResponse
{
    public string? message { get; set; }
}
