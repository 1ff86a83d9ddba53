namespace OblaLio.Api.V19 {
}
