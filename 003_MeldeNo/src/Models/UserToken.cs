/*
 * Holds an access token, a refresh token, an expiry time and a User from the Gelada DTOs.
 */
using System;
using MeldeNo.Gelada.DTOs;

namespace MeldeNo.Models
{
    public class UserToken
    {
        public string Token { get; set; } 
        public string RefreshToken { get; set; }
        public DateTime ExpireAt { get; set; }
        public Gelada.DTOs.User User { get; set; }
    }
}
