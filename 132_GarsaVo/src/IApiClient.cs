/*
 * Declares the asynchronous operations a client offers for login, registration, starting
 * activation and token verification, each giving a typed response paired with an error response,
 * plus a synchronous log write.
 */
using Newtonsoft.Json;
using GarsaVo.Requests;
using GarsaVo.Responses;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace GarsaVo
{
	public interface IApiClient
	{
        Task<Tuple<LoginResponse, ErrorResponse>> LoginAsync(LoginRequest viewModel);
        Task<Tuple<RegisterResponse, ErrorResponse>> RegisterAsync(RegisterRequest viewModel);
        Task<Tuple<ActivationResponse, ErrorResponse>> CallStartAsync();
        Task<Tuple<CheckTokenResponse, ErrorResponse>> VerifyTokenAsync(CheckTokenRequest body);
		void WriteToLog(params string[] messages);
    }
}
